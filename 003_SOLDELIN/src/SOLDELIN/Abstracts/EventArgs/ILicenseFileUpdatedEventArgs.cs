using SOLDELIN.Entities;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts.EventArgs
{
    /// <summary>
    /// Informations of an updated license file.
    /// </summary>
    [ComVisible(true)]
    [Guid("B9B070FC-AEAB-4A91-B01D-63A41926415D")]
    public interface ILicenseFileUpdatedEventArgs
    {
        /// <summary>
        /// Gets the license file path.
        /// </summary>
        /// <value>
        /// The license file path.
        /// </value>
        string FilePath { get; }

        /// <summary>
        /// Gets the license information.
        /// </summary>
        /// <value>
        /// The license information.
        /// </value>
        DorviRixLicenseInfo LicenseInfo { get; }
    }
}
