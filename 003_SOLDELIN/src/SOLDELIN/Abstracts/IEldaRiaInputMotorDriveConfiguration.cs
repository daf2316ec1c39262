using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Configuration of the motor drive.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8B0B1D19-7D63-47E4-A2A2-E780982F09E9")]
    public interface IEldaRiaInputMotorDriveConfiguration : ICloneable
    {
        /// <summary>
        /// Gets or sets Type of the motor drive.
        /// </summary>
        /// <value>
        /// The type of the motor drive.
        /// </value>
        DorviRixMotorDriveType MotorDriveType { get; set; }

        /// <summary>
        /// Gets or sets the location side of the motor drive output.
        /// </summary>
        /// <value>
        /// The fenlanix rhe motor drive mounting side.
        /// </value>
        DorviRixMotorDriveMountingSide DorviRixMotorDriveMountingSide { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is m delta].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is m delta]; otherwise, <c>false</c>.
        /// </value>
        bool IsMDelta { get; set; }


    }
}
