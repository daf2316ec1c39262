using System.Runtime.InteropServices;

namespace FENLANIX.Component.PhysicalQuantities.Enums
{
    /// <summary>
    /// System to use the physical quantity measures.
    /// </summary>
    [Guid("9E121598-2B6E-4D25-9328-B7C3CD3720FA")]
    [ComVisible(true)]
    public enum PhysicalQuantitiesSystem
    {
        /// <summary>
        /// The SI system units.
        /// </summary>
        SI,
        /// <summary>
        /// The Imperial system units.
        /// </summary>
        IMPERIAL,
        /// <summary>
        /// The custom system units.
        /// </summary>
        CUSTOM
    }
}
