namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate that is triggered by an collected error message.
    /// </summary>
    /// <param name="sender">The object that is fireing the event.</param>
    /// <param name="args">Message sent event arguments.</param>
    public delegate void MessageSent( object sender, MessageSentEventArgs args);
}
