/*
 * Describes rotary motor drive data in XML form through three root containers, each inheriting the
 * version handling of XmlBaseObject and holding an array of item objects. Attributes pair every
 * container with a root element name and the string "5.9", and pair every item property with an
 * element name. Components items give a drive at a wheel diameter with its price, weight and
 * materials. Configuration items give the wheel diameter range a drive covers.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
#pragma warning disable 0649
    /// <summary>
    /// RHE XML motor drive components container.
    /// </summary>
    [XmlDataContract("RHE-MOTOR-COMPONENTS", "5.9")]
    class XmlRotaryMotorDriveComponentsData : XmlBaseObject
    {
        /// <summary>
        /// Items are held as an array, and this attribute carries no element name, unlike the
        /// attributes on single-value properties.
        /// </summary>
        [XmlPropertyCollectionDataContract()]
        public XmlRotaryMotorDriveComponentsDataItem[] DataItems { get; set; }
    }

    /// <summary>
    /// RHE XML motor drive components item container.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    class XmlRotaryMotorDriveComponentsDataItem
    {
        [XmlPropertyDataContract("NUMBER")]
        public int Number { get; set; }

        [XmlPropertyDataContract("WHEEL-DIAMETER")]
        public double WheelDiameter { get; set; }

        [XmlPropertyDataContract("DM-ID")]
        public string MotorDriveId { get; set; }

        [XmlPropertyDataContract("DM-MDT")]
        public string MotorDriveType { get; set; }

        /// <summary>
        /// Tag and property names differ here: DM-ECC maps to Price and DM-ECW maps to Weight.
        /// </summary>
        [XmlPropertyDataContract("DM-ECC")]
        public double Price { get; set; }

        [XmlPropertyDataContract("DM-ECW")]
        public double Weight { get; set; }

        [XmlPropertyDataContract("DM-MATERIALS")]
        public string Materials { get; set; }
    }

    [XmlDataContract("RHE-MOTOR-CONFIGURATION", "5.9")]
    class XmlRotaryMotorDriveConfigurationData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract()]
        public XmlRotaryMotorDriveConfigurationDataItem[] DataItems { get; set; }
    }

    [XmlEntityCollectionDataContract("5.9")]
    class XmlRotaryMotorDriveConfigurationDataItem
    {
        [XmlPropertyDataContract("NUMBER")]
        public int Number { get; set; }

        [XmlPropertyDataContract("DM-ID")]
        public string DriveId { get; set; }

        [XmlPropertyDataContract("DM-WHD-MIN")]
        public double WheelRangeMin { get; set; }

        [XmlPropertyDataContract("DM-WHD-MAX")]
        public double WheelRangeMax { get; set; }

        [XmlPropertyDataContract("DM-MATERIALS")]
        public string Materials { get; set; }

        [XmlPropertyDataContract("DM-TYPE")]
        public string DriveType { get; set; }
    }

    [XmlDataContract("RHE-MOTOR-DRIVES", "5.9")]
    class XmlRotaryMotorDriveData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract()]
        public XmlRotaryMotorDriveDataItem[] DataItems { get; set; }
    }
#pragma warning restore 0649
}
