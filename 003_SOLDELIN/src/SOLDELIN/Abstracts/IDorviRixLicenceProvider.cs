using SOLDELIN.Entities;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Represents a License Provider for the RHE platform calculator. A license allows to access all features of the RHE platform calculator. By default the calculator is running in an unlicensed version. 
    /// </summary>
    [ComVisible(true)]
    [Guid("DA57EA2F-BA18-41F5-8557-1B122A84019E")]
    public interface IDorviRixLicenceProvider
    {
        /// <summary>
        /// This event is triggered if you update successfully the license file. The event will be thrown in case of a valid licence file. You can manage informations (<see cref="Entities.EventArgs.LicenseFileUpdatedEventArgs"/>) like file length and handled the event with the signature <see cref="LicenseFileUpdatedEventHandler"/>.
        /// </summary>
        /// <remarks>
        /// Action will trigger the OnLicenseFileUpdated.
        /// </remarks>
        event LicenseFileUpdatedEventHandler OnLicenseFileUpdated;

        /// <summary>
        /// Get the current installed license file path.
        /// </summary>
        /// <value>
        /// Returns an empty string if no license file is installed.
        /// </value>
        string Path
        {
            // Empty string, not null, means no licence file is installed, so callers should test
            // for an empty value.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether a custom license is loaded.
        /// </summary>
        /// <value>
        /// <c>true</c> if a custom license is loaded; otherwise, <c>false</c>.
        /// </value>
        bool IsCustomLicenseLoaded
        {
            // False means the calculator runs as the default unlicensed version.
            get;
        }

        /// <summary>
        /// Expected license file extension.
        /// </summary>
        string LicenseFileExtension
        {
            // Callers can use this to filter file pickers before calling Load.
            get;
        }
        /// <summary>
        /// Loads the license file.
        /// </summary>
        /// <remarks>
        /// Action will trigger the OnLicenseFileUpdated Event on success.
        /// <code>
        ///     return (new DorviRixLicenceProvider()).Load(filePath, out message);
        /// </code> 
        /// </remarks>
        /// <param name="path">The (full) license file path.</param>
        /// <param name="message">Contains information about the loading process if license was loaded</param>
        DorviRixLicenseInfo Load(string path, out Help.Message.DorviRixOperationMessage message);
        /// <summary>
        /// Load license from the XML.
        /// </summary>
        /// <param name="data">XML data to load the license from.</param>
        /// <param name="message">Message that about the load operation.</param>
        /// <returns>License information if license was loaded.</returns>
        DorviRixLicenseInfo LoadXml(string data, out Help.Message.DorviRixOperationMessage message);

        /// <summary>
        /// Get the current used license.
        /// </summary>
        DorviRixLicenseInfo Get(out Help.Message.DorviRixOperationMessage message);

        /// <summary>
        /// Removes the license.
        /// </summary>
        /// <remarks>
        /// Action will trigger OnLicenseFileUpdated on success.
        /// </remarks>
        void Remove();

    }
}
