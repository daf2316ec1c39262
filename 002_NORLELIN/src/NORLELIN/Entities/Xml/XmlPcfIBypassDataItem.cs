using System.Xml.Serialization;

using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    /// <summary>
    /// Counterflow - Internal bypass data item
    /// </summary>
	[XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfIBypassDataItem : XmlPcfBypassDataItem
    {        

    }
}
