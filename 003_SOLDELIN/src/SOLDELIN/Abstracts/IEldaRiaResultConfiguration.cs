using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Rohrotary configuration of results
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("30268D30-A91E-43E7-8C1E-3448304975C0")]
    public interface IEldaRiaResultConfiguration : ICloneable
    {
        /// <summary>
        /// Cheking if wheel is enabled.
        /// </summary>
        bool IsWheel { get; }
        /// <summary>
        /// Checking if casing is enabled.
        /// </summary>
        bool IsCasing { get; }

        /// <summary>
        /// Checking if motor drive is enabled.
        /// </summary>
        bool IsMotorDrive { get; }

        /// <summary>
        /// Gets the casing
        /// </summary>
        /// <value>
        /// The informations about casing.
        /// </value>
        IDorviRixResultCasingConfiguration Casing { get; set; }

        /// <summary>
        /// Gets the wheel
        /// </summary>
        /// <value>
        /// The informations about wheel.
        /// </value>
        IDorviRixResultWheelConfiguration Wheel { get; set; }
        /// <summary>
        /// Gets the motor drive.
        /// </summary>
        /// <value>
        /// The informations about motor drive.
        /// </value>
        IEldaRiaResultMotorDriveConfiguration MotorDrive { get; set; }

        /// <summary>
        /// Gets the configuration type.
        /// </summary>
        /// <value>
        /// The configuration type.
        /// </value>
        DorviRixRotaryConfigurationType ConfigurationType { get; set; }

        /// <summary>
        /// Gets a value indicating whether [price confirmation needed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [price confirmation needed]; otherwise, <c>false</c>.
        /// </value>
        bool PriceConfirmationNeeded { get; }

        /// <summary>
        /// Gets or sets the Rotor rpm.
        /// </summary>
        /// <value>
        /// The rotor rpm.
        /// </value>
        float RotorRpm { get; set; }
    }
}
