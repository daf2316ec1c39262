using System.Xml.Serialization;

using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    /// <summary>
    /// Counterflow - Internal damper bypass data item
    /// </summary>
	[XmlEntityCollectionDataContract("1.0.0.7")]
    internal class XmlDamperBypassDataItem 
    {        
        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        [XmlPropertyDataContract( "EXCHANGER-MODEL" )]
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        [XmlPropertyDataContract( "WIDTH" )]
        public double Width { get; set; }
        
        /// <summary>
        /// Gets or sets the bypass damper price.
        /// </summary>
        /// <value>     
        /// The bypass damper price.
        /// </value>
        [XmlPropertyDataContract( "BYPASS-DAMPER-PRICE" )]
        public double BypassDamperPrice { get; set; }
    }

    /// <summary>
    /// Counterflow - Internal damper bypass data - Xml-based data class
    /// </summary>
	[XmlDataContract( "PCF-I-DAMPERS-BYPASS", "1.0.0.7" )]
    internal class XmlDamperBypassData : XmlBaseObject
    {
        /// <summary>
        /// Gets or sets the data items.
        /// </summary>
        /// <value>
        /// The data items.
        /// </value>
        [XmlPropertyCollectionDataContract()]
        public XmlDamperBypassDataItem[] DataItems { get; set; }
    }
}
