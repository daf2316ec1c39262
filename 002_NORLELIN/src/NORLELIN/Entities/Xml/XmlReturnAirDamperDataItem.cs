/*
 * Maps one return-air damper entry: the exchanger model name, a bypass width, two part prices and
 * a weight, each bound to the XML name in its attribute.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    /// <summary>
    /// This type has no base class, unlike the PCF item types, so each entry carries only these
    /// five mapped values.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlReturnAirDamperDataItem
    {
        /// <summary>
        /// ModelName
        /// </summary>
        [XmlPropertyDataContract("EXCHANGER-MODEL")]
        public string ModelName { get; set; }

        /// <summary>
        /// BypassWidth
        /// </summary>
        [XmlPropertyDataContract("BYPASS-WIDTH")]
        public double BypassWidth { get; set; }

        /// <summary>
        /// RoundRectShaftPrice
        /// </summary>
        [XmlPropertyDataContract("ROUND-RECT-SHAFT-RAD-PRICE")]
        public double RoundRectShaftPrice { get; set; }

        /// <summary>
        /// MotorBracketPrice
        /// </summary>
        [XmlPropertyDataContract("MOTOR-BRACKET-RAD-PRICE")]
        public double MotorBracketPrice { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        [XmlPropertyDataContract("RAD-WEIGHT")]
        public double Weight { get; set; }
    }
}
