using NORLELIN.Enums;

namespace NORLELIN.Entities.Exceptions
{
    /// <summary>
    /// The licence file was written for another protocol version.
    /// </summary>
    internal class NordeVexWrongLicenseFileVersionException : NordeVexBaseException
    {
        internal NordeVexWrongLicenseFileVersionException(MessageCode code)
            : base(code)
        {
        }
    }
}
