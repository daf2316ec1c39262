using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Defines the minimum and maximum values of a structure component.
    /// </summary>
    [ComVisible(true)]
    
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F902FC02-39B2-464C-BCF6-F49419F516F1")]
    public interface IEldaRiaComponentRangeDouble
    {
        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        double MinValue
        {
            // The interface sets no ordering rule between MinValue and MaxValue, so callers should
            // not assume MinValue is at most MaxValue.
            get;set;
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        double MaxValue
        {
            // Both bounds are writable, so a caller updating a range can pass through a state
            // where MinValue is greater than MaxValue.
            get;  set;
        }
    }
}
