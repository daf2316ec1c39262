using System;

using NORLELIN.Enums;

namespace NORLELIN.Entities.Exceptions
{
    /// <summary>
    /// An exception that carries the message code to report.
    /// </summary>
    internal class NordeVexBaseException : Exception
    {
        internal NordeVexBaseException(MessageCode code)
        {
            Code = code;
        }

        internal MessageCode Code { get; }
    }
}
