using FENLANIX.Component.PhysicalQuantities.Entities;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Wheel configuration of the result rotary object.
    /// </summary>
    [ComVisible(true)]
    [Guid("0B1CB75C-2172-4EA5-959C-707ED205D70A")]
    public interface IDorviRixResultWheelConfiguration : IEldaRiaInputWheelConfiguration , ICloneable
    {
        /// <summary>
        /// Gets the wheel diameter value.
        /// </summary>
        /// <value>
        /// The wheel diameter value.
        /// </value>
        PhysicalQuantity WheelDiameterValue { get; }

        /// <summary>
        /// Gets the wheel wave height value.
        /// </summary>
        /// <value>
        /// The wheel wave height value.
        /// </value>
        PhysicalQuantity WheelWaveHeightValue { get; }
    }
}
