using SOLDELIN.Entities.EventArgs;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate that will be triggered of an successfull updated license file.
    /// </summary>
    /// <param name="sender">The object that is fireing the event.</param>
    /// <param name="e">License file updated event arguments.</param>
    public delegate void LicenseFileUpdatedEventHandler(object sender, LicenseFileUpdatedEventArgs e);
}
