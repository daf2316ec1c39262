namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate that will be triggered of an pre updating price file.
    /// </summary>
    /// <param name="sender">The object that is fireing the event.</param>
    /// <param name="args">Price file updated event arguments.</param>
    public delegate void PriceFileUpdating( object sender, PriceFileUpdatingEventArgs args);
}
