/*
 * A rotary wheel item with no members of its own: all its data comes from
 * XmlRotaryWheelBaseDataItem, so only its type and class attribute set it apart.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
	[XmlEntityCollectionDataContract("5.9")]
	internal class XmlRotaryWheelWeightDataItem : XmlRotaryWheelBaseDataItem
	{
		//---------------------------------------------------------------//
		// CONSTRUCTOR
		//---------------------------------------------------------------//

		public XmlRotaryWheelWeightDataItem()
			: base()
		{

		}
	}
}
