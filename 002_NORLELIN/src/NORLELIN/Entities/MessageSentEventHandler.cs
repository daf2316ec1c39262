using NORLELIN.Entities.EventArgs;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Message sent event delegate.
    /// </summary>
    public delegate void MessageSentEventHandler(object sender, MessageSentEventArgs e);
}
