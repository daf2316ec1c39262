/*
 * Reports a licence file update with the file's path and the licence information passed with it,
 * both fixed when code inside the assembly creates the instance.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Abstracts.EventArgs;

namespace NORLELIN.Entities.EventArgs
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class LicenseFileUpdatedEventArgs : System.EventArgs, ILicenseFileUpdatedEventArgs
    {
        internal LicenseFileUpdatedEventArgs(string filePath, NordeVexLicenseInfo licenseInfo)
        {
            FilePath = filePath;
            LicenseInfo = licenseInfo;
        }

        public String FilePath { get; }

        public NordeVexLicenseInfo LicenseInfo { get; }
    }
}
