namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate that will be triggered if exception is catched in lower level.
    /// </summary>
    /// <param name="sender">The object that is fireing the event.</param>
    /// <param name="args">Exception event arguments.</param>
    public delegate void ExceptionCatched( object sender, ExceptionCatchedEventArgs args);
}
