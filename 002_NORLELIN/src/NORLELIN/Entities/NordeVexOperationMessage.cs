using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Enums;
using Resources;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Return type of each operation in NordeVex.
    /// </summary>
    [ComVisible(true)]
    [Guid("7A3D1736-E369-436D-B3EE-23A031642BC7")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class NordeVexOperationMessage : FENLANIXBaseEntity, ICounterflowOperationMessage
    {
        #region Fields

        private MessageCode _code;
        private bool _isError;
        private string _message;
        private List<object> _arguments;
        private readonly Exception _exception;

        #endregion

        #region Properties

        /// <summary>
        /// Title error code that occurred in the operation.
        /// </summary>
        public MessageCode Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Determines if the operation suffered any error.
        /// </summary>
        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                _isError = value;
            }
        }

        /// <summary>
        /// Determine if the operation has an exception.
        /// </summary>
        public bool IsException
        {
            get
            {
                return (_exception != null);
            }
        }

        /// <summary>
        /// Descrption message of error if it's given.
        /// </summary>
        public string Message
        {
            get
            {
                // When no text was set but an exception is held, the exception's message is cached
                // into the field, and it is returned without formatting even if arguments exist.
                if (string.IsNullOrEmpty(_message) && IsException)
                {
                    _message = _exception.Message;
                    return _message;
                }

                // GetArguments never returns null; a non-null message goes through string.Format
                // only when arguments exist, and one whose placeholder index exceeds the argument
                // count can throw FormatException.
                if (_message != null && GetArguments().Count > 0)
                    return string.Format(_message, GetArguments().ToArray());

                return _message;
            }
            set { _message = value; }
        }

        /// <summary>
        /// Lista de argumentos disponibles en el objeto.
        /// </summary>
        public object[] Arguments
        {
            get
            {
                // Returns a copy, so changes to this array do not reach the stored arguments.
                return GetArguments().ToArray();
            }
        }

        #endregion

        #region Initialize Message

        /// <summary>
        /// Initialize the message without errors.
        /// </summary>
        /// <returns></returns>
        internal static NordeVexOperationMessage CreateEmpty()
        {
            // Message is empty rather than null so callers can read it without a null check.
            return new NordeVexOperationMessage
            {
                Code = MessageCode.NONE,
                IsError = false,
                Message = string.Empty
            };
        }

        /// <summary>
        /// Initialize the message for an unregistered application.
        /// </summary>
        /// <returns></returns>
        internal static NordeVexOperationMessage CreateUnregistered()
        {
            return new NordeVexOperationMessage
            {
                Code = MessageCode.UNREGISTERED,
                IsError = false,
                Message = Resources.FENLANIXResources.MIS_AppNoHomologada
            };
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Obtiene la lista de argumentos de la clase, creándola si
        /// todavía no existe.
        /// </summary>
        /// <returns>Lista de argumentos.</returns>
        internal List<object> GetArguments()
        {
            // Created lazily so that messages with no arguments carry no list; after the first
            // call the same list is always returned.
            if (_arguments == null)
                _arguments = new List<object>();

            // Devuelvo la lista de argumentos.
            return _arguments;
        }

        /// <summary>
        /// Copies the message with its own argument list.
        /// </summary>
        internal NordeVexOperationMessage Copy()
        {
            NordeVexOperationMessage copy = (NordeVexOperationMessage)MemberwiseClone();
            copy._arguments = new List<object>(GetArguments());
            return copy;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NordeVexOperationMessage()
        {
            Code = MessageCode.NONE;
        }

        /// <summary>
        /// Constructor from exception.
        /// </summary>
        /// <param name="exc"></param>
        public NordeVexOperationMessage(Exception exc)
        {
            // The exception is kept while Message stays unset, so Message falls back to the
            // exception's text on first read.
            Code = MessageCode.CEC_EXCEPTION;
            IsError = true;
            _exception = exc;
        }

        #endregion
    }
}
