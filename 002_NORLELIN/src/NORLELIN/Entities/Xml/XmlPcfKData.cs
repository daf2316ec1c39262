namespace NORLELIN.Entities.Xml
{
    [Attributes.Xml.XmlDataContract("PCF-K", "5.9")]
    internal class XmlPcfKData : XmlPcfData
    {
        /// <summary>
        /// DataItems
        /// </summary>
        [Attributes.Xml.XmlPropertyCollectionDataContract]
        public XmlPcfKDataItem[] DataItems { get; set; }
    }
}
