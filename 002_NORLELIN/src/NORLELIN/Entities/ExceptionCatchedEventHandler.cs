using System;

using NORLELIN.Entities.EventArgs;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Exception catched event delegate.
    /// </summary>
    public delegate void ExceptionCatchedEventHandler(object sender, ExceptionCatchedEventArgs e);
}
