namespace NORLELIN.Entities.Xml
{
    [Attributes.Xml.XmlEntityCollectionDataContract("5.9")]
    internal class XmlReturnAirDamperDataItem
    {
        /// <summary>
        /// ModelName
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("EXCHANGER-MODEL")]
        public string ModelName { get; set; }

        /// <summary>
        /// BypassWidth
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("BYPASS-WIDTH")]
        public double BypassWidth { get; set; }

        /// <summary>
        /// RoundRectShaftPrice
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("ROUND-RECT-SHAFT-RAD-PRICE")]
        public double RoundRectShaftPrice { get; set; }

        /// <summary>
        /// MotorBracketPrice
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("MOTOR-BRACKET-RAD-PRICE")]
        public double MotorBracketPrice { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("RAD-WEIGHT")]
        public double Weight { get; set; }
    }
}
