/*
 * Reads a root element's attributes and text into XmlRootObject and checks a hash over them. The
 * file also declares two data classes whose properties carry XmlPropertyDataContract attributes.
 * XmlRootObject does all its work in the constructor: it copies the raw attribute strings, then
 * computes IsDataValid from them. Typed views such as ParserVersion, GeneratedDateTime and
 * IsCompressed parse their strings again on every read rather than once at load.
 */
using System;
using System.Xml.Linq;
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
    internal class XmlRootObject
    {
        private readonly string keyChainA;
        private readonly string keyChainB;
        private readonly string licenseType;
        private readonly string checkSum;
        private readonly string keyTemplate;
        private readonly string encryptedData;
        private readonly bool isDataValid;
        private readonly object _version;
        private readonly object _gd;
        private readonly object _compressed;

        /// <summary>
        /// A null document or root returns before any assignment, so every string stays null and
        /// IsDataValid stays false, the same result as a failed hash check.
        /// </summary>
        public XmlRootObject(XDocument document)
        {
            if (document == null || document.Root == null)
            {
                return;
            }

            this._version = document.Root.Attribute("Version")?.Value;
            keyChainA = document.Root.Attribute("A")?.Value;
            keyChainB = document.Root.Attribute("B")?.Value;
            licenseType = document.Root.Attribute("Type")?.Value;
            this._gd = document.Root.Attribute("GD")?.Value;
            checkSum = document.Root.Attribute("HS")?.Value;
            // A composite format with two placeholders, fixed for every instance and never read
            // from the document.
            keyTemplate = "{0}--{1}";
            
            // Value joins the text of all descendant text nodes, so the payload is taken whole
            // even if it is split across child elements.
            encryptedData = document.Root.Value;

            this._compressed = document.Root.Attribute("Compressed")?.Value;

            // Must come last, because ValidateCheckSum reads A, B, the payload and GD from the
            // fields assigned above.
            this.isDataValid = this.ValidateCheckSum();
        }

        /// <summary>
        /// Hashes A, B, the root text and GD concatenated in that order; string.Concat treats a
        /// missing attribute as empty. The comparison is ordinal and so case-sensitive, and a
        /// missing HS attribute gives false.
        /// </summary>
        private bool ValidateCheckSum()
        {
            String generatedHash = (string)Encryption.StringEncryptor.ComputeMd5Hash(string.Concat(this.KeyChainA, this.KeyChainB, this.EncryptedData, (string)this._gd));

            return String.Equals(this.CheckSum, generatedHash, StringComparison.Ordinal);
        }

        /// <summary>
        /// Version(string) needs at least a major and a minor part, so "5.9" yields 5.9 while "5"
        /// throws.
        /// </summary>
        internal Version ParserVersion
        {
            get
            {
                // Null without a Version attribute, so that ValidateRootData can skip its check.
                return this._version == null ? null : new Version((string) this._version);
            }
        }

        internal string KeyChainA
        {
            get { return this.keyChainA; }
        }

        internal string KeyChainB
        {
            get { return this.keyChainB; }
        }

        internal string LicenseType
        {
            get { return this.licenseType; }
        }

        internal DateTime GeneratedDateTime
        {
            get
            {
                // DateTime.Parse uses the current culture and throws ArgumentNullException when
                // the GD attribute is absent.
                return DateTime.Parse((string)this._gd);
            }
        }

        internal string CheckSum
        {
            get { return this.checkSum; }
        }

        internal string KeyTemplate
        {
            get { return this.keyTemplate; }
        }

        internal string EncryptedData
        {
            get { return this.encryptedData; }
        }

        internal bool IsDataValid
        {
            get { return this.isDataValid; }
        }

        internal bool IsCompressed
        {
            get
            {
                // bool.Parse accepts True or False in any letter case and throws when the
                // Compressed attribute is missing or holds any other text.
                return bool.Parse((string)this._compressed);
            }
        }
    }

    /// <summary>
    /// Holds only an array of casing items, with no header values of its own.
    /// </summary>
    [XmlDataContract("RHE-CASING", "5.9")]
    internal class XmlRotaryCasingData : XmlBaseObject
    {
        private XmlRotaryCasingDataItem[] dataItems;

        #region Properties
        [XmlPropertyCollectionDataContract]
        public XmlRotaryCasingDataItem[] DataItems
        {
            get
            {
                return dataItems;
            }
            set
            {
                dataItems = value;
            }
        }
        #endregion Properties
    }

    [XmlDataContract("RHE-WHEEL-WEIGHT", "5.9")]
    internal class XmlRotaryWheelWeightData : XmlBaseObject
    {
        private string license;
        private string holderLogoBase64;
        private DateTime beginDateTime;
        private DateTime endDateTime;
        private string salesManager;
        private string salesManagerEmail;
        private XmlRotaryWheelWeightDataItem[] dataItems;

        #region Properties
        /// <summary>
        /// Compares local time with EndDateTime and ignores its Kind. If ExpiredDate was never
        /// assigned, EndDateTime keeps its default of DateTime.MinValue, so the instance counts as
        /// expired at once.
        /// </summary>
        public Boolean IsExpired
        {
            get
            {
                return DateTime.Now > this.EndDateTime; 
            }
        }

        [XmlPropertyDataContract("License")]
        public string License
        {
            get { return license; }
            set { license = value; }
        }

        [XmlPropertyDataContract("HolderLogoBase64")]
        public string HolderLogoBase64
        {
            get { return holderLogoBase64; }
            set { holderLogoBase64 = value; }
        }

        [XmlPropertyDataContract("BeginDate")]
        public DateTime BeginDateTime
        {
            get { return beginDateTime; }
            set { beginDateTime = value; }
        }

        /// <summary>
        /// The XML name ExpiredDate maps to EndDateTime, which IsExpired reads.
        /// </summary>
        [XmlPropertyDataContract("ExpiredDate")]
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set
            {
                endDateTime = value;
            }
        }

        [XmlPropertyDataContract("SalesManager")]
        public string SalesManager
        {
            get { return salesManager; }
            set { salesManager = value; }
        }

        [XmlPropertyDataContract("SalesManagerEmail")]
        public string SalesManagerEmail
        {
            get { return salesManagerEmail; }
            set { salesManagerEmail = value; }
        }

        [XmlPropertyCollectionDataContract]
        public XmlRotaryWheelWeightDataItem[] DataItems
        {
            get
            {
                return dataItems;
            }
            set
            {
                dataItems = value;
            }
        }
        #endregion Properties
    }
}
