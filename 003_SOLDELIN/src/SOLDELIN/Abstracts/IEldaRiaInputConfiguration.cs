using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Rotary input configuration.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F81BC6C3-657A-4E24-A171-6DAFA89C14BA")]
    public interface IEldaRiaInputConfiguration : ICloneable
    {
        /// <summary>
        /// Gets a value indicating whether is wheel.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is wheel; otherwise, <c>false</c>.
        /// </value>
        bool IsWheel { get; }
        /// <summary>
        /// Gets a value indicating whether is casing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is casing; otherwise, <c>false</c>.
        /// </value>
        bool IsCasing { get; }

        /// <summary>
        /// Gets a value indicating whether [is motor drive].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is motor drive]; otherwise, <c>false</c>.
        /// </value>
        bool IsMotorDrive { get; }

        /// <summary>
        /// Gets a value indicating whether [is configuration by wheel].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is configuration by wheel]; otherwise, <c>false</c>.
        /// </value>
        bool IsConfigurationByWheel { get; }

        /// <summary>
        /// Gets a value indicating whether [is configuration by casing].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is configuration by casing]; otherwise, <c>false</c>.
        /// </value>
        bool IsConfigurationByCasing { get; }

        /// <summary>
        /// Read-only, so it is derived by the implementation from the configuration state.
        /// </summary>
        bool IsConfigurationManual { get; }

        /// <summary>
        /// Gets a value indicating whether [price confirmation needed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [price confirmation needed]; otherwise, <c>false</c>.
        /// </value>
        bool PriceConfirmationNeeded { get; }

        /// <summary>
        /// Gets the casing.
        /// </summary>
        /// <value>
        /// The casing.
        /// </value>
        IEldaRiaInputCasingConfiguration Casing { get; set; }

        /// <summary>
        /// Gets the wheel.
        /// </summary>
        /// <value>
        /// The wheel.
        /// </value>
        IEldaRiaInputWheelConfiguration Wheel { get; set; }
        /// <summary>
        /// Gets the motor drive.
        /// </summary>
        /// <value>
        /// The motor drive.
        /// </value>
        IEldaRiaInputMotorDriveConfiguration MotorDrive { get; set; }

        /// <summary>
        /// Settable, and it shares its enum type with the result configuration so that the
        /// requested type can be carried over.
        /// </summary>
        DorviRixRotaryConfigurationType ConfigurationType { get; set; }
    }
}
