/*
 * Delegate type for handlers receiving a sender and license file update data.
 */
using NORLELIN.Entities.EventArgs;

namespace NORLELIN.Entities
{
    public delegate void LicenseFileUpdatedEventHandler(object sender, LicenseFileUpdatedEventArgs e);
}
