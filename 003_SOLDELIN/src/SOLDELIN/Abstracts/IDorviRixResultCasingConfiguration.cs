using System;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Entities;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Rohrotary casing <see cref="IEldaRiaInputCasingConfiguration"/> with calculated/resulting information.
    /// </summary>
    [ComVisible(true)]
    [Guid("BDB6CB00-B193-49B8-A782-E75C260E84CC")]
    public interface IDorviRixResultCasingConfiguration : IEldaRiaInputCasingConfiguration, ICloneable
    {
        /// <summary>
        /// Gets the length depending of <see cref="IEldaRiaInputCasingConfiguration.CasingType"/>, <see cref="IEldaRiaInputCasingConfiguration.CasingLength"/>, <see cref="IEldaRiaInputCasingConfiguration.WheelCasingDifference"/>.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        PhysicalQuantity Length { get; }

        /// <summary>
        /// Gets the height depending of <see cref="IEldaRiaInputCasingConfiguration.CasingType"/> and <see cref="IEldaRiaInputCasingConfiguration.CasingHeight"/>. 
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        PhysicalQuantity Height { get; }

        /// <summary>
        /// Gets the width depending of <see cref="IEldaRiaInputCasingConfiguration.CasingType"/> and <see cref="IEldaRiaInputCasingConfiguration.CasingWidth"/>.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        PhysicalQuantity Width { get; }
    }


}
