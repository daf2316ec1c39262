/*
 * Wraps an exception for delivery through an event. The constructor stores it in a readonly field,
 * and a null argument is kept as is and returned by the Exception property.
 */
using System;

namespace SOLDELIN.Entities
{
    public class ExceptionCatchedEventArgs : System.EventArgs
    {
        ///==============================================================================
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
        }

        private readonly Exception exception;

        ///==============================================================================
        public ExceptionCatchedEventArgs(Exception exc)
            : base()
        {
            this.exception = exc;
        }
    }
}
