using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Motor drive configuration including the used motor parts.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("576003D1-8247-47B9-8EEC-0115FB0382B7")]
    public interface IEldaRiaResultMotorDriveConfiguration : IEldaRiaInputMotorDriveConfiguration,ICloneable
    {
        /// <summary>
        /// Gets the motor drive.
        /// </summary>
        /// <value>
        /// The motor drive.
        /// </value>
        IEldaRiaMotorDrive MotorDrive
        {
             // This is the selected motor part, nested inside the drive configuration inherited
             // from the input interface.
             get; set;
        }

        /// <summary>
        /// Gets the component.
        /// </summary>
        /// <value>
        /// The component.
        /// </value>
        IEldaRiaElectricalComponent Component
        {
            // The electrical component belongs to the selected drive and can be set on its own.
            get; set;
        }

    }
}
