/*
 * Carries one operation message to handlers; COM clients reach it through IMessageSentEventArgs,
 * since ClassInterfaceType.None gives the class no interface of its own.
 */
using System.Runtime.InteropServices;

using NORLELIN.Abstracts.EventArgs;

namespace NORLELIN.Entities.EventArgs
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class MessageSentEventArgs : System.EventArgs, IMessageSentEventArgs
    {
        internal MessageSentEventArgs(NordeVexOperationMessage result)
        {
            Result = result;
        }

        public NordeVexOperationMessage Result { get; }
    }
}
