using System;
using System.Runtime.Serialization;

namespace SOLDELIN.Entities.Exceptions
{
    /// <summary>
    /// Exception raised when the calculation could not be completed
    /// </summary>
    public class DorviRixCalculationException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixCalculationException"/> class.
        /// </summary>
        public DorviRixCalculationException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixCalculationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DorviRixCalculationException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixCalculationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public DorviRixCalculationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixCalculationException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DorviRixCalculationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
