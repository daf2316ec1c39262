using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLDELIN.Help.Message
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("A1600238-04E6-4553-8812-74FBE52D8BA0")]
    [ComDefaultInterface(typeof(SOLDELIN.Abstracts.IDorviRixOperationMessage))]
    public class DorviRixOperationMessage:SOLDELIN.Abstracts.IDorviRixOperationMessage
    {
        /// <summary>
        /// Code can be replaced through the public setter, while the raw code is kept apart and
        /// only reachable inside the assembly.
        /// </summary>
        private SOLDELIN.Help.Message.Enum.DorviRixMessageCode _code;
        private SOLDELIN.Help.Message.Enum.DorviRixMessageCode _originalCode;
        private bool _isError;
        private string _message;
        private List<Object> _arguments;
        private readonly Exception _exception;

        #region Properties
        public SOLDELIN.Help.Message.Enum.DorviRixMessageCode Code
        {
            get { return this._code; }

            set { this._code = value; }
        }

        internal void SetRawCode(SOLDELIN.Help.Message.Enum.DorviRixMessageCode value)
        {
            this._originalCode = value;
        }

        internal SOLDELIN.Help.Message.Enum.DorviRixMessageCode GetRawCode()
        {
            return this._originalCode;
        }

        /// <summary>
        /// Is the message is an error
        /// </summary>
        public bool IsError
        {
            get { return this._isError; }

            set { this._isError = value; }
        }

        /// <summary>
        /// Is there an exception.
        /// </summary>
        public bool IsException
        {
            get { return this._exception != null; }
        }

        /// <summary>
        /// Message to the output
        /// </summary>
        public string Message
        {
            set { this._message = value; }
            // The getter may write the exception text into the field, so later reads see that text
            // even if the exception is the source.
            get
            {
                // Without a message text the exception message is used
                if (string.IsNullOrEmpty(this._message))
                {
                    // With neither a text nor an exception, the null text falls through to the
                    // formatting step below.
                    if (this.IsException)
                    {
                        this._message = this._exception.Message;
                        return this._message;
                    }
                }

                // The message text is formatted with the arguments
                if (this._message != null && this._arguments != null && this._arguments.Count > 0)
                    return string.Format(this._message, this._arguments.ToArray());

                return this._message;
            }
        }

        /// <summary>
        /// Arguments given to the exception message
        /// </summary>
        public object[] Arguments
        {
            // An empty array is returned without creating the list, so reading Arguments leaves
            // the field null.
            get {
                if (this._arguments==null)
                    return new object[] {};
                return (object[])this._arguments.ToArray(); }
        }

        /// <summary>
        /// Lazily creates the list so callers inside the assembly can append format arguments.
        /// </summary>
        internal List<object> GetArgumentList()
        {
            if (this._arguments == null)
                this._arguments = new List<object>();
            return this._arguments;
        }

        /// <summary>
        /// Copies the message with its own argument list.
        /// </summary>
        internal DorviRixOperationMessage Copy()
        {
            DorviRixOperationMessage copy = (DorviRixOperationMessage)this.MemberwiseClone();
            copy._arguments = this._arguments == null ? null : new List<object>(this._arguments);
            return copy;
        }

        #endregion

        /// <summary>
        /// Default constructor. No message code has been set.
        /// </summary>
        public DorviRixOperationMessage()
        {
            // Code NONE and no exception: IsException stays false for this message.
            IsError = false;
            Code = SOLDELIN.Help.Message.Enum.DorviRixMessageCode.NONE;

        }

        /// <summary>
        /// Constructor if Exceptions has been catched
        /// </summary>
        /// <param name="exc"></param>
        public DorviRixOperationMessage(Exception exc)
        {
            // The exception is stored in a readonly field, so IsException stays true for the life
            // of the message.
            IsError = true;
            Code = SOLDELIN.Help.Message.Enum.DorviRixMessageCode.REC_EXCEPTION;
            this._exception = exc;

        }
    }
}
