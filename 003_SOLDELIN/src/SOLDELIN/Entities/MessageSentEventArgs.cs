/*
 * Delivers an operation message to event handlers. The message given to the constructor is kept in
 * a readonly field and returned unchanged through the Result property.
 */
using System;
using SOLDELIN.Help.Message;

namespace SOLDELIN.Entities
{
    public class MessageSentEventArgs : System.EventArgs
    {
        public DorviRixOperationMessage Result
        {
            get
            {
                return result;
            }
        }

        private readonly DorviRixOperationMessage result;

        ///==============================================================================
        public MessageSentEventArgs(DorviRixOperationMessage dorviRixOperationMessage)
            : base()
        {
            this.result = dorviRixOperationMessage;
        }
    }
}
