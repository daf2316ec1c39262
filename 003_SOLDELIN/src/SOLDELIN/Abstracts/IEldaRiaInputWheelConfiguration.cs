using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Informations about the wheel of the rotary heat exchanger.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0C8B8A1A-9932-49CD-930B-7CB5EF716DAA")]
    public interface IEldaRiaInputWheelConfiguration : ICloneable
    {
        /// <summary>
        /// Type of the rotary wheel.
        /// </summary>
        /// <value>
        /// The type of the wheel.
        /// </value>
        DorviRixWheelType WheelType { get; set; }

        /// <summary>
        /// Gets or sets the wheel diameter value.
        /// </summary>
        /// <value>
        /// The wheel diameter value.
        /// </value>
        double WheelDiameter { get; set; }

        /// <summary>
        /// Value of the wheel width.
        /// </summary>
        double WheelWidthValue { get; }  

        /// <summary>
        /// Gets the wheel wave height value.
        /// </summary>
        /// <value>
        /// The wheel wave height value.
        /// </value>
        double WheelWaveHeightValue { get; }

        /// <summary>
        /// Gets or sets the width of the wheel.
        /// </summary>
        /// <value>
        /// The width of the wheel.
        /// </value>
        DorviRixWheelWidth WheelWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the wheel wave.
        /// </summary>
        /// <value>
        /// The height of the wheel wave.
        /// </value>
        DorviRixWheelWaveHeight WheelWaveHeight { get; set; }

        /// <summary>
        /// Gets or sets the type of the wheel surface.
        /// </summary>
        /// <value>
        /// The type of the wheel surface.
        /// </value>
        DorviRixWheelSurfaceType WheelSurfaceType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sectorized.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sectorized; otherwise, <c>false</c>.
        /// </value>
        bool IsSectorized { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the wheel in stainless steel
        /// </summary>
        bool IsStainlessSteelBearing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the wheel has antibacterial treatment
        /// </summary>
        bool WheelWithAntibacterialTreatment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is Rotary Regenerative Air Heater.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is Rotary Regenerative Air Heater; otherwise, <c>false</c>.
        /// </value>
        bool IsRhx { get; }

    }
}
