using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Abstract
{
    /// <summary>
    /// Represents a matching physical quantity unit to a physical quantity type.
    /// </summary>
    [Guid("981921DE-D5F9-4D2F-91C9-2FBF4C1440A2")]
    [ComVisible(true)]
    public interface IPhysicalQuantityTypeRelation
    {
        /// <summary>
        /// Gets the measure.
        /// </summary>
        /// <value>
        /// The measure.
        /// </value>
        string Measure { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        PhysicalQuantityType Type { get; }
    }
}
