/*
 * COM-visible, read-only event data carrying one operation message, exposed under the name Result.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Entities;

namespace NORLELIN.Abstracts.EventArgs
{
    [ComVisible(true)]
    [Guid("F25076FA-3F94-4A28-9191-B05B9C3F8317")]
    public interface IMessageSentEventArgs
    {
        NordeVexOperationMessage Result { get; }
    }
}
