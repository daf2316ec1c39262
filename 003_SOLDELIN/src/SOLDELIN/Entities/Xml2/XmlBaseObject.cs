/*
 * Base for the XML data containers, holding a raw version string and splitting it into four
 * numbered parts. Each part property parses _Version anew through Version, and every part property
 * falls back to 0 when the string is null.
 */
using System;
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
#pragma warning disable 0649
    /// <summary>
    /// RHE XML data container base.
    /// </summary>
    abstract class XmlBaseObject
    {
        [XmlPropertyDataContract("Version")]
        internal string _Version { get; set; }

        #region Version indication
        internal Version Version
        {
            get
            {
                // A malformed string makes the Version constructor throw, and the exception
                // propagates out of every part getter.
                if (this._Version != null)
                    return new Version(this._Version);
                else
                    return null;
            }
        }

        internal int ParserVersion
        {
            get
            {
                if (this.Version != null)
                    return this.Version.Major;
                else
                    return 0;
            }
        }

        internal int ProtocolVersion
        {
            get
            {
                if (this.Version != null)
                    return this.Version.Minor;
                else
                    return 0;
            }
        }

        internal int FileVersion
        {
            get
            {
                // System.Version sets Build and Revision to -1 when they are absent, so "1.2"
                // yields ParserVersion 1, ProtocolVersion 2, FileVersion -1 and LicenseRevision
                // -1, not 0.
                if (this.Version != null)
                    return this.Version.Build;
                else
                    return 0;
            }
        }

        internal int LicenseRevision
        {
            get
            {
                if (this.Version != null)
                    return this.Version.Revision;
                else
                    return 0;
            }
        }
        #endregion
    }
#pragma warning restore 0649
}
