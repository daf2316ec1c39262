using System.Xml.Serialization;

using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    /// <summary>
    /// Counterflow - Internal new damper data item
    /// </summary>
	[XmlEntityCollectionDataContract("5.9")]
    internal class XmlNewDamperDataItem 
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
        /// Gets or sets the exchanger width.
        /// </summary>
        /// <value>
        /// The exchanger width.
        /// </value>
        [XmlPropertyDataContract( "EXCHANGER-WIDTH" )]
        public double ExchangerWidth { get; set; }
        
        /// <summary>
        /// Gets or sets the round rect shaft price.
        /// </summary>
        /// <value>
        /// The round rect shaft price.
        /// </value>
        [XmlPropertyDataContract( "RRS-PRICE" )]
        public double RoundRectShaftPrice { get; set; }

        /// <summary>
        /// Gets or sets the motor bracket price.
        /// </summary>
        /// <value>
        /// The motor bracket price.
        /// </value>
        [XmlPropertyDataContract( "MB-PRICE" )]
        public double MotorBracketPrice { get; set; }
        
        /// <summary>
        /// Gets or sets the round rect shaft center price.
        /// </summary>
        /// <value>     
        /// The round rect shaft center price.
        /// </value>
        [XmlPropertyDataContract( "RRSC-PRICE" )]
        public double RoundRectShaftCenterPrice { get; set; }
        
        /// <summary>
        /// Gets or sets the motor bracket center price.
        /// </summary>
        /// <value>     
        /// The motor bracket center price.
        /// </value>
        [XmlPropertyDataContract( "MBC-PRICE" )]
        public double MotorBracketCenterPrice { get; set; }

        /// <summary>
        /// Gets or sets the damper weight.
        /// </summary>
        /// <value>     
        /// The damper weight.
        /// </value>
        [XmlPropertyDataContract( "DAMPER-WEIGHT" )]
        public double DamperWeight { get; set; }
    }

    /// <summary>
    /// Counterflow - Internal new damper data - Xml-based data class
    /// </summary>
	[XmlDataContract( "PCF-I-NEW-DAMPERS", "5.9" )]
    internal class XmlNewDamperData : XmlBaseObject
    {
        /// <summary>
        /// Gets or sets the data items.
        /// </summary>
        /// <value>
        /// The data items.
        /// </value>
        [XmlPropertyCollectionDataContract()]
        public XmlNewDamperDataItem[] DataItems { get; set; }
    }
}
