/*
 * COM-visible, read-only event data giving the path of an updated license file and its license
 * info.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Entities;

namespace NORLELIN.Abstracts.EventArgs
{
    [ComVisible(true)]
    [Guid("6F5A423F-641C-4758-BE83-E0AE28ECF5B6")]
    public interface ILicenseFileUpdatedEventArgs
    {
        String FilePath { get; }

        NordeVexLicenseInfo LicenseInfo { get; }
    }
}
