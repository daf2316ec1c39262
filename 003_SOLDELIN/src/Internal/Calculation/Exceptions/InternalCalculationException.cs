using System;
using System.Runtime.Serialization;
using SOLDELIN.Entities.Exceptions;

namespace Internal.Calculation.Exceptions
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Exception raised when the DorviRixCalculation could not be completed
    /// </summary>
    [Serializable]
    internal class InternalCalculationException : DorviRixCalculationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalCalculationException"/> class.
        /// </summary>
        public InternalCalculationException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalCalculationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InternalCalculationException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalCalculationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public InternalCalculationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalCalculationException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected InternalCalculationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
