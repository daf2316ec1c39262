/*
 * PCF data for PCF-K; its own DataItems hides the base array when used through this type.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    [XmlDataContract("PCF-K", "5.9")]
    internal class XmlPcfKData : XmlPcfData
    {
        /// <summary>
        /// DataItems
        /// </summary>
        [XmlPropertyCollectionDataContract]
        public XmlPcfKDataItem[] DataItems { get; set; }
    }
}
