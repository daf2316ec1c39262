/*
 * Item type for PCF-K collections; it adds nothing to XmlPcfDataItem.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfKDataItem : XmlPcfDataItem
    {

    }
}
