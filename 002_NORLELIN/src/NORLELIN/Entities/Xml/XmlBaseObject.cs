using System;

using SOLDELIN.Entities.Attributes.Xml;

namespace NORLELIN.Entities.Xml
{
    /// <summary>
    /// Base class for all Xml-based data classes
    /// </summary>
    internal abstract class XmlBaseObject
    {
        /// <summary>
        /// Gets the version parsed from the version string.
        /// </summary>
        /// <value>
        /// The version, or <c>null</c> if no version string is set.
        /// </value>
        internal Version Version
        {
            get
            {
                // A null or empty version string gives a null Version, so every part accessor
                // below falls back to 0. A string that is set but malformed, or that has only one
                // component, makes the Version constructor throw, and so does every property that
                // reads Version.
                if( !string.IsNullOrEmpty( _Version ) )
                {
                    // A new Version is parsed on each read. Each part accessor reads it twice, so
                    // it parses the string twice per call.
                    return new Version( _Version );
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the parser version (major part of the version).
        /// </summary>
        internal int ParserVersion
        {
            get
            {
                if( Version != null )
                {
                    // For a version string of "5.9", Major gives a parser version of 5.
                    return Version.Major;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the protocol version (minor part of the version).
        /// </summary>
        internal int ProtocolVersion
        {
            get
            {
                if( Version != null )
                {
                    // For "5.9", Minor gives a protocol version of 9.
                    return Version.Minor;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the file version (build part of the version).
        /// </summary>
        internal int FileVersion
        {
            get
            {
                if( Version != null )
                {
                    return Version.Build;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the license revision (revision part of the version).
        /// </summary>
        internal int LicenseRevision
        {
            get
            {
                if( Version != null )
                {
                    return Version.Revision;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the version string.
        /// </summary>
        /// <value>
        /// The version string.
        /// </value>
        [XmlPropertyDataContract( "Version" )]
        internal string _Version { get; set; }
    }
}
