/*
 * Maps PCF-I-RETURN-AIR-DAMPERS data to an array of return-air damper entries, with no other
 * fields.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    [XmlDataContract("PCF-I-RETURN-AIR-DAMPERS", "5.9")]
    internal class XmlReturnAirDamperData : XmlBaseObject
    {
        /// <summary>
        /// DataItems
        /// </summary>
        [XmlPropertyCollectionDataContract]
        public XmlReturnAirDamperDataItem[] DataItems { get; set; }
    }
}
