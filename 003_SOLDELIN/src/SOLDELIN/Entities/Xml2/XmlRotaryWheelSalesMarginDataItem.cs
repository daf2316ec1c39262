/*
 * Declares an attribute-tagged subclass that adds no members of its own to
 * XmlRotaryWheelBaseDataItem.
 */
namespace SOLDELIN.Entities.Xml2
{
    [Attributes.Xml.XmlEntityCollectionDataContract("5.9")]
    internal class XmlRotaryWheelSalesMarginDataItem : XmlRotaryWheelBaseDataItem
    {
        /// <summary>
        /// The body is empty, so construction depends only on the base class.
        /// </summary>
        public XmlRotaryWheelSalesMarginDataItem()
        {
            
        }

   }
}
