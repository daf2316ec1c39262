using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Informations of the loaded license.
    /// </summary>
    [ComVisible(true)]
    [Guid("AE689DF1-262B-47CE-AA17-C7AF5E72C68E")]
    public interface IDorviRixLicenseInfo
    {
        /// <summary>
        /// License revision
        /// </summary>
        int LicenseRevision
        {
            // Part of a COM-visible interface, so the Guid above and the member order must stay
            // fixed for clients that are already registered.
            get;
        }
        /// <summary>
        /// License holder.
        /// </summary>
        string LicenseHolder
        {
            get;
        }

        /// <summary>
        /// Gets the sales manager.
        /// </summary>
        /// <value>
        /// The sales manager.
        /// </value>
        string SalesManager
        {
            get;
        }

        /// <summary>
        /// Gets the sales manager email.
        /// </summary>
        /// <value>
        /// The sales manager email.
        /// </value>
        string SalesManagerEmail
        {
            get;
        }

        /// <summary>
        /// License starting date.
        /// </summary>
        DateTime Begin
        {
            get;            
        }

        /// <summary>
        /// License expiration date.
        /// </summary>
        DateTime Expired
        {
            // IsExpired is a separate member, so clients need not compare this date against their
            // own clock.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether license is expired.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is expired; otherwise, <c>false</c>.
        /// </value>
        bool IsExpired
        {
            // Clients should test this, not Expired, so that every caller applies the same expiry
            // rule.
            get;
        }

        /// <summary>
        /// Logo of the license holder.
        /// </summary>
        System.Drawing.Bitmap HolderLogo
        {
            // A System.Drawing.Bitmap crosses the COM boundary as a managed object, so script
            // clients may not be able to use it directly.
            get;
        }
    }
}
