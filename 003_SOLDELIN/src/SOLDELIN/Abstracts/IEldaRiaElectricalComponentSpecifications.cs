using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Electrical specification of the component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("CFAE0FE9-5274-46D9-98DA-A1E2858922C4")]
    public interface IEldaRiaElectricalComponentSpecifications : ICloneable
    {
        /// <summary>
        /// Maximum power of the power supply in W.
        /// </summary>
        double MaxPower
        {
            get;
            // The unit is W, as in NominalPower.
            set;
        }

        /// <summary>
        /// Nominal power of the power supply in W.
        /// </summary>
        double NominalPower
        {
            get;
            set;
        }

        /// <summary>
        /// Maximum Ampere of the power supply.
        /// </summary>
        double MaxAmp
        {
            get;
            // MaxAmp and NominalAmp are plain doubles, so their unit is not carried with the
            // value.
            set;
        }

        /// <summary>
        /// Nominal Ampere of the power supply.
        /// </summary>
        double NominalAmp
        {
            get;
            set;
        }

        /// <summary>
        /// Voltage of the power supply.
        /// </summary>
        string Voltage
        {
            get;
            // A string, not a number, so values that are not a single number can be stored.
            set;
        }

        /// <summary>
        /// Frequency of the power supply in Hz.
        /// </summary>
        double Frequency
        {
            get;
            // The unit is Hz.
            set;
        }

    }
}
