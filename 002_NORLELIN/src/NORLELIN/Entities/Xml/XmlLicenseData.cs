/*
 * Declares the XML data contracts for price and weight tables covering exchanger models, bypasses
 * and dampers. Each is tagged with an element name and the version string "5.9" through SOLDELIN
 * attributes. Each wrapper class holds one array of row items, bound through
 * XmlPropertyCollectionDataContract. Each row property maps to one named XML element.
 * XmlLicenseData groups all the tables in one object, together with a default flag that is fixed
 * at construction.
 */
namespace NORLELIN.Entities.Xml
{
    using System;

    using SOLDELIN.Entities.Attributes.Xml;

    [XmlDataContract("PCF-I-BYPASS", "5.9")]
    internal class XmlPcfIBypassData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract]
        public XmlPcfIBypassDataItem[] DataItems { get; set; }
    }

    /// <summary>
    /// Adds no members, so PCF-I rows use exactly the element names and price columns that
    /// XmlPcfDataItem defines.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfIDataItem : XmlPcfDataItem
    {
    }

    [XmlDataContract("PCF-I", "5.9")]
    internal class XmlPcfIData : XmlPcfData
    {
        [XmlPropertyCollectionDataContract]
        public XmlPcfIDataItem[] DataItems { get; set; }
    }

    /// <summary>
    /// Adds no members, so PCF-K bypass rows use the four bypass columns inherited from
    /// XmlPcfBypassDataItem.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfKBypassDataItem : XmlPcfBypassDataItem
    {
    }

    [XmlDataContract("PCF-K-BYPASS", "5.9")]
    internal class XmlPcfKBypassData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract]
        public XmlPcfKBypassDataItem[] DataItems { get; set; }
    }

    /// <summary>
    /// Implements no interface, unlike the PCF row types, and carries damper-specific widths, part
    /// prices and a weight. EXCHANGER-MODEL is the same element name that XmlPcfDataItem binds to
    /// ModelName.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlDamperDataItem
    {
        [XmlPropertyDataContract("EXCHANGER-MODEL")]
        public string ModelName { get; set; }

        [XmlPropertyDataContract("EXCHANGER-WIDTH")]
        public double ExchangerWidth { get; set; }

        [XmlPropertyDataContract("BYPASS-WIDTH")]
        public double BypassWidth { get; set; }

        [XmlPropertyDataContract("ROUND-RECT-SHAFT-PRICE")]
        public double RoundRectShaftPrice { get; set; }

        [XmlPropertyDataContract("MOTOR-BRACKET-PRICE")]
        public double MotorBracketPrice { get; set; }

        [XmlPropertyDataContract("DAMPER-WEIGHT")]
        public double DamperWeight { get; set; }
    }

    /// <summary>
    /// Also serves as the base for XmlPcfKBypassDataItem, so a change to these elements changes
    /// both bypass tables.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfBypassDataItem : IBypassData
    {
        [XmlPropertyDataContract("EXCHANGER-MODEL")]
        public string ExchangerModel { get; set; }

        [XmlPropertyDataContract("BYPASS-WIDTH")]
        public double BypassWidth { get; set; }

        [XmlPropertyDataContract("BYPASS-PRICE")]
        public double BypassPrice { get; set; }

        [XmlPropertyDataContract("BYPASS-WEIGHT")]
        public double BypassWeight { get; set; }
    }

    [XmlDataContract("PCF-BYPASS", "5.9")]
    internal class XmlPcfBypassData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract]
        public XmlPcfBypassDataItem[] DataItems { get; set; }
    }

    /// <summary>
    /// The class name says damper data, but the contract element is PCF-I-DAMPERS, so it is read
    /// from that element only.
    /// </summary>
    [XmlDataContract("PCF-I-DAMPERS", "5.9")]
    internal class XmlDamperData : XmlBaseObject
    {
        [XmlPropertyCollectionDataContract]
        public XmlDamperDataItem[] DataItems { get; set; }
    }

    [XmlProtocolDataContract("5.9")]
    internal class XmlLicenseData : ICloneable
    {
        /// <summary>
        /// Readonly, so it can be set only by a constructor. The parameterless constructor leaves
        /// it false.
        /// </summary>
        private readonly bool isDefault;

        internal XmlLicenseData()
        {
        }

        internal XmlLicenseData(bool isDefault)
        {
            this.isDefault = isDefault;
        }

        internal bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
        }

        internal XmlPcfData PcfData { get; set; }

        internal XmlPcfKData PcfKData { get; set; }

        internal XmlPcfIData PcfIData { get; set; }

        internal XmlPcfBypassData PcfBypassData { get; set; }

        internal XmlPcfKBypassData PcfKBypassData { get; set; }

        internal XmlPcfIBypassData PcfIBypassData { get; set; }

        internal XmlDamperData DamperData { get; set; }

        internal XmlNewDamperData DamperNewData { get; set; }

        internal XmlReturnAirDamperData ReturnAirDamperData { get; set; }

        /// <summary>
        /// MemberwiseClone is a shallow copy: the clone shares the same table objects and DataItems
        /// arrays. Replacing a table on the clone leaves the original alone, but editing an array
        /// element through the clone is seen by both objects.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    [XmlEntityCollectionDataContract("5.9")]
    internal class XmlPcfDataItem : IExchangerModelPrices
    {
        [XmlPropertyDataContract("EXCHANGER-MODEL")]
        public string ModelName { get; set; }

        [XmlPropertyDataContract("EXCHANGER-WIDTH")]
        public double Width { get; set; }

        /// <summary>
        /// XML element names are case-sensitive, so the mixed-case names here, such as "AL-Price",
        /// must match the source exactly.
        /// </summary>
        [XmlPropertyDataContract("AL-Price")]
        public double PlainAluminiumPrice { get; set; }

        [XmlPropertyDataContract("AL-3-Price")]
        public double PlainAluminium3MmPrice { get; set; }

        [XmlPropertyDataContract("GE-Price")]
        public double GoldEpoxyPrice { get; set; }

        [XmlPropertyDataContract("GE-3-Price")]
        public double GoldEpoxy3MmPrice { get; set; }

        [XmlPropertyDataContract("GC-Price")]
        public double CoatedGoldEpoxyPrice { get; set; }

        [XmlPropertyDataContract("GC-3-Price")]
        public double CoatedGoldEpoxy3MmPrice { get; set; }

        [XmlPropertyDataContract("AO-A-Price")]
        public double AntibacterialPrice { get; set; }

        [XmlPropertyDataContract("AO-P-Price")]
        public double PlasticStripHandlePrice { get; set; }

        [XmlPropertyDataContract("AO-T-Price")]
        public double InnerSealingPrice { get; set; }

        /// <summary>
        /// Both weights come from the aluminium columns (AL-Weight and AL-3-Weight). No weight is
        /// read for the gold epoxy or coated variants.
        /// </summary>
        [XmlPropertyDataContract("AL-Weight")]
        public double Weight { get; set; }

        [XmlPropertyDataContract("AL-3-Weight")]
        public double Weight3mm { get; set; }
    }
}
