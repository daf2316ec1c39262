namespace NORLELIN.Entities.Xml
{
    [Attributes.Xml.XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfKDataItem : XmlPcfDataItem
    {

    }
}
