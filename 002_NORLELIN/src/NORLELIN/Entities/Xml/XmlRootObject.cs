/*
 * Reads the root element of a license XML document into raw strings and checks it. The constructor
 * copies the root's attributes and text, then hashes them and compares the result with the stored
 * checksum. Typed properties convert the strings only when read, so a missing or malformed
 * attribute throws from its getter, not from the constructor. The encrypted payload, the key chain
 * parts and a fixed key template are only exposed here, not decrypted.
 */
using System.Xml.Linq;
using System;
using Encryption;

namespace NORLELIN.Entities.Xml
{
    internal class XmlRootObject
    {
        /// <summary>
        /// _version
        /// </summary>
        private readonly string _version;

        /// <summary>
        /// _a
        /// </summary>
        private readonly string _a;

        /// <summary>
        /// _b
        /// </summary>
        private readonly string _b;

        /// <summary>
        /// _type
        /// </summary>
        private readonly string _type;

        /// <summary>
        /// _gd
        /// </summary>
        private readonly string _gd;

        /// <summary>
        /// _hs
        /// </summary>
        private readonly string _hs;

        /// <summary>
        /// _compressed
        /// </summary>
        private readonly string _compressed;

        /// <summary>
        /// 密文
        /// </summary>
        private readonly string _encryptedData;

        /// <summary>
        /// _keyTemplate
        /// </summary>
        private readonly string _keyTemplate;

        /// <summary>
        /// _isDataValid
        /// </summary>
        private readonly bool _isDataValid;

        /// <summary>
        /// Parser Version
        /// </summary>
        internal Version ParserVersion
        {
            get
            {
                // new Version throws on null or on text that is not two to four dot-separated
                // numbers, as with a missing _version attribute.
                return new Version(_version);
            }
        }

        /// <summary>
        /// KeyChainA
        /// </summary>
        internal string KeyChainA
        {
            get
            {
                return _a;
            }
        }

        /// <summary>
        /// KeyChainB
        /// </summary>
        internal string KeyChainB
        {
            get
            {
                return _b;
            }
        }

        /// <summary>
        /// LicenseType
        /// </summary>
        internal string LicenseType
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// GeneratedDateTime
        /// </summary>
        internal DateTime GeneratedDateTime
        {
            get
            {
                // DateTime.Parse uses the current culture and throws on null, so a _gd written
                // under another culture may fail or read differently.
                return DateTime.Parse(_gd);
            }
        }

        /// <summary>
        /// CheckSum
        /// </summary>
        internal string CheckSum
        {
            get
            {
                return _hs;
            }
        }

        /// <summary>
        /// KeyTemplate
        /// </summary>
        internal string KeyTemplate
        {
            get
            {
                return _keyTemplate;
            }
        }

        /// <summary>
        /// EncryptedData
        /// </summary>
        internal string EncryptedData
        {
            get
            {
                return _encryptedData;
            }
        }

        /// <summary>
        /// IsDataValid
        /// </summary>
        internal bool IsDataValid
        {
            get
            {
                return _isDataValid;
            }
        }

        /// <summary>
        /// IsCompressed
        /// </summary>
        internal bool IsCompressed
        {
            get
            {
                // bool.Parse accepts only True or False in any letter case, with surrounding
                // spaces; anything else, null included, throws.
                return bool.Parse(_compressed);
            }
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="d"></param>
        public XmlRootObject(XDocument d)
        {
            // With no document or root, every field stays null and IsDataValid stays false.
            if (d == null || d.Root == null)
            {
                return;
            }

            _keyTemplate = "xHL8zTER3";
            // A missing attribute gives null through ?. rather than throwing here.
            _version = d.Root.Attribute("_version")?.Value;
            _a = d.Root.Attribute("_a")?.Value;
            _b = d.Root.Attribute("_b")?.Value;
            _type = d.Root.Attribute("_type")?.Value;
            _gd = d.Root.Attribute("_gd")?.Value;
            _hs = d.Root.Attribute("_hs")?.Value;
            _compressed = d.Root.Attribute("_compressed")?.Value;
            // Root.Value joins the text of all descendant nodes, so any child elements' text
            // becomes part of the payload.
            _encryptedData = d.Root.Value;
            // Must run last, because the checksum reads the fields assigned above.
            _isDataValid = ValidateCheckSum();
        }

        /// <summary>
        /// ValidateCheckSum
        /// </summary>
        /// <returns></returns>
        private bool ValidateCheckSum()
        {
            // The hash input is the four strings joined in this fixed order; a null one is joined
            // as empty.
            string hs = StringEncryptor.ComputeMd5Hash(_a + _b + _encryptedData + _gd);
            // Plain string equality, so it is ordinal and case-sensitive: _hs must match the hash
            // text exactly.
            return _hs == hs;
        }
    }
}
