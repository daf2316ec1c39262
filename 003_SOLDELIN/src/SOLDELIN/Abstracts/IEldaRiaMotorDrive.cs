using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Motor. 
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B619158D-834E-42AF-AAA1-DD29C3D68EFF")]
    public interface IEldaRiaMotorDrive : ICloneable
    {
        /// <summary>
        /// Ids the of the motor drive.
        /// </summary>
        string Id
        {  get; set; }

        /// <summary>
        /// Code of the motor drive.
        /// </summary>
        string Code
        {
            // Kept apart from Id, so the two values can differ.
            get;set;
        }

        /// <summary>
        /// Max rpm of the motor.
        /// </summary>
        double MaxRpm
        {
            // MaxRpm and OutputRpm are separate values, so the interface does not tie OutputRpm to
            // MaxRpm.
            get; set;
        }

        /// <summary>
        /// Output rpm of the motor.
        /// </summary>
        double OutputRpm
        {
            get; set;
        }

        /// <summary>
        /// Gearbox ration of the motor drive.
        /// </summary>
        double GearboxRatio
        {
            // Plain double, so the interface does not enforce a nonzero ratio.
            get;set;
        }

        /// <summary>
        /// Weight of the motor drive.
        /// </summary>
        double Weight
        {
            // The unit is not carried with this plain double.
            get; set;
        }
    }


}
