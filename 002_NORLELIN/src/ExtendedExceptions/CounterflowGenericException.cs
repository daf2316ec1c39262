using System;

namespace ExtendedExceptions
{
    /// <summary>
    /// Raised when a result cannot be priced from the licence tables.
    /// </summary>
    internal class CounterflowGenericException : Exception
    {
        internal CounterflowGenericException(string message)
            : base(message)
        {
        }
    }
}
