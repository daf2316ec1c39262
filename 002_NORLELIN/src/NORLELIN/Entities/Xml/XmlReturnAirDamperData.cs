namespace NORLELIN.Entities.Xml
{
    [Attributes.Xml.XmlDataContract("PCF-I-RETURN-AIR-DAMPERS", "5.9")]
    internal class XmlReturnAirDamperData : XmlBaseObject
    {
        /// <summary>
        /// DataItems
        /// </summary>
        [Attributes.Xml.XmlPropertyCollectionDataContract]
        public XmlReturnAirDamperDataItem[] DataItems { get; set; }
    }
}
