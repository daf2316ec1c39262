using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Abstract
{
    /// <summary>
    /// Supports programmable coding for a physical quantity.
    /// </summary>
    [Guid("2AB99E22-205A-45A8-A758-B4432DE14CC6")]
    [ComVisible(true)]
    public interface IPhysicalQuantity
    {
        /// <summary>
        /// Gets or sets the measure.
        /// </summary>
        /// <value>
        /// The measure.
        /// </value>
        string Measure { get; set; }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        double Value { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        PhysicalQuantityType Type { get; set; }



        /// <summary>
        /// Rounds the value to x decimal places.
        /// </summary>
        /// <param name="decimals">Number of decimal places to round to.</param>
        /// <returns>The Rounded value</returns>
        double Round(int decimals);


        #region Fundamentals
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        string ToString();


        /// <summary>
        /// Strings the representation.
        /// </summary>
        /// <param name="decimals">number to round to.</param>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        string ToString(int decimals);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        int GetHashCode();

        #endregion
    }
}
