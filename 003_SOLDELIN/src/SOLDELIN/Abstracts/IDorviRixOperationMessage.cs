using SOLDELIN.Help.Message.Enum;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Operation message of the calculation process.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C10CCAF-4A12-4877-BAB3-FD4375E47294")]
    public interface IDorviRixOperationMessage 
    {
        /// <summary>
        /// Message identifier.
        /// </summary>
        DorviRixMessageCode Code
        {
            // Settable, so the calculator can fill the message after it is created.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether message is an error.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is an error message; otherwise, <c>false</c>.
        /// </value>
        bool IsError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether [is exception].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is exception]; otherwise, <c>false</c>.
        /// </value>
        bool IsException
        {
            // Read-only, so it can only be derived by the implementation and never set through
            // COM.
            get;
        }

        /// <summary>
        /// Localized message that belongs to the <see cref="Code"/> Denpending of <see cref="OperationMessageLanguage"/> the string will be translated.
        /// </summary>
        string Message
        {
            // The text is held separately from Code, so changing Code does not change the text on
            // its own.
            get;
            set;
        }

        /// <summary>
        /// Arguments of the message
        /// </summary>
        object[] Arguments
        {
            // Read-only array, so the arguments are fixed by the implementation when the message
            // is built.
            get;
        }
    }
}
