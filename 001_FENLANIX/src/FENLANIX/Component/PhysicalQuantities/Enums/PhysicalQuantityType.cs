using System.Runtime.InteropServices;

namespace FENLANIX.Component.PhysicalQuantities.Enums
{
    /// <summary>
    /// Represents the type of a physical quantity.
    /// </summary>
    [Guid("6BB09755-1C97-4EA4-A140-E681E814ABC5")]
    [ComVisible(true)]
    public enum PhysicalQuantityType
    {
        /// <summary>
        /// Undefined type.
        /// </summary>
        UNDEFINED,
        /// <summary>
        /// Airflow
        /// </summary>
        AIRFLOW,
        /// <summary>
        /// Length
        /// </summary>
        LENGTH,
        /// <summary>
        /// Temperature
        /// </summary>
        TEMPERATURE,
        /// <summary>
        /// Pressure
        /// </summary>
        PRESSURE,
        /// <summary>
        /// Weight
        /// </summary>
        WEIGHT,
        /// <summary>
        /// Humidity ratio
        /// </summary>
        HUMIDITY,
        /// <summary>
        /// Enthalpy
        /// </summary>
        ENTHALPY,
        /// <summary>
        /// Speed
        /// </summary>
        SPEED,
        /// <summary>
        /// Power
        /// </summary>
        POWER,
        /// <summary>
        /// Mass flow
        /// </summary>
        MASSFLOW,
        /// <summary>
        /// Percent
        /// </summary>
        PERCENT,
        /// <summary>
        /// Altitude
        /// </summary>
        ALTITUDE
    }
}
