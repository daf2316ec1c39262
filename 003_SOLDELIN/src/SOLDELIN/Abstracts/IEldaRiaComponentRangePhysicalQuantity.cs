using FENLANIX.Component.PhysicalQuantities.Entities;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Defines the minimum and maximum values of a structure component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("FA27B112-C087-416B-BD4C-A286F318AAD6")]
    public interface IEldaRiaComponentRangePhysicalQuantity
    {
        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        PhysicalQuantity MinValue
        {
            // PhysicalQuantity carries its own unit, so compare the two bounds in a common unit.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        PhysicalQuantity MaxValue
        {
            get;
            // Both bounds are writable independently, so the interface does not enforce MinValue
            // at most MaxValue.
            set;
        }
    }
}
