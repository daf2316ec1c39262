using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Informations about the casing of the rotary heat exchanger.
    /// </summary>
    [ComVisible(true)]
	[Guid("F1F1E35B-676F-47B2-A5C1-0BF6080F2489")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEldaRiaInputCasingConfiguration : ICloneable
    {
        /// <summary>
        /// Type of the rotary casing.
        /// </summary>
        /// <value>
        /// The type of the casing.
        /// </value>
        DorviRixCasingType CasingType { get; set; }

        /// <summary>
        /// Gets a value indicating whether with casing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if with casing; otherwise, <c>false</c>.
        /// </value>
        bool WithCasing { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [with insulation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [with insulation]; otherwise, <c>false</c>.
        /// </value>
        bool WithInsulation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is painted casing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is painted casing; otherwise, <c>false</c>.
        /// </value>
        bool IsPaintedCasing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is unassembled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is unassembled; otherwise, <c>false</c>.
        /// </value>
        bool IsUnassembled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [with stainless steel drain tray].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [with stainless steel drain tray]; otherwise, <c>false</c>.
        /// </value>
        bool WithStainlessSteelDrainTray { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [with larger purge].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [with larger purge]; otherwise, <c>false</c>.
        /// </value>
        bool WithLargerPurge { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [with double seal].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [with double seal]; otherwise, <c>false</c>.
        /// </value>
        bool WithDoubleSeal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [for duct mounting].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [for duct mounting]; otherwise, <c>false</c>.
        /// </value>
        bool ForDuctMounting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [is casing manual].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is casing manual]; otherwise, <c>false</c>.
        /// </value>
        bool IsCasingManual { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is casing not standard].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is casing not standard]; otherwise, <c>false</c>.
        /// </value>
        bool IsCasingNotStandard { get;  }

        /// <summary>
        /// Gets a value indicating whether [is purge sector].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is purge sector]; otherwise, <c>false</c>.
        /// </value>
        bool IsPurgeSector { get; }

        /// <summary>
        /// Writable like the other option flags, but documented nowhere else.
        /// </summary>
        bool WithEnclosingPanels { get; set; }

        /// <summary>
        /// Gets or sets the type of the arrangement.
        /// </summary>
        /// <value>
        /// The type of the arrangement.
        /// </value>
        DorviRixArrangementType ArrangementType { get; set; }

        /// <summary>
        /// Gets the orientation type of the arrangement.
        /// </summary>
        /// <value>
        /// The orientation.
        /// </value>
        DorviRixArrangementOrientationType Orientation { get; }


        /// <summary>
        /// Gets or sets the casing height.
        /// </summary>
        /// <value>
        /// The casing height.
        /// </value>
        double CasingHeight { get; set; }

        /// <summary>
        /// Gets or sets the casing width.
        /// </summary>
        /// <value>
        /// The casing width.
        /// </value>
        double CasingWidth { get; set; }
		
        /// <summary>
        /// Gets or sets the casing length.
        /// </summary>
        /// <value>
        /// The casing length.
        /// </value>
        double CasingLength { get; set; }

        /// <summary>
        /// Gets or sets the wheel casing difference.
        /// </summary>
        /// <value>
        /// The wheel casing difference.
        /// </value>
        double WheelCasingDifference { get; set; }

        /// <summary>
        /// Gets the length of the short side.
        /// </summary>
        /// <value>
        /// The length of the short side.
        /// </value>
        double ShortSide { get; }

        /// <summary>
        /// Gets the length of the long side.
        /// </summary>
        /// <value>
        /// The length of the long side.
        /// </value>
        double LongSide { get; }

        /// <summary>
        /// Gets the area of the casing.
        /// </summary>
        /// <value>
        /// The area of the casing.
        /// </value>
        double CasingArea { get; }
    }
}
