using System;

namespace NORLELIN.Helper.Converter.Enums
{
    /// <summary>
    /// Represent physical quantity type.
    /// </summary>
    public enum PhysicalQuantityType
    {
        /// <summary>
        /// Undefined data type.
        /// </summary>
        UNDEFINED = 0,

        /// <summary>
        /// Airflow measured in units: m3/s, CFM, m3/h.
        /// </summary>
        AIRFLOW = 1,

        /// <summary>
        /// Length measured in units: m, ft.
        /// </summary>
        LENGTH = 2,

        /// <summary>
        /// Temperature measured in units: C, F.
        /// </summary>
        TEMPERATURE = 3,

        /// <summary>
        /// Pressure measured in units: Pa, inch.wg, kPa.
        /// </summary>
        PRESSURE = 4,

        /// <summary>
        /// Weight measured in units: kg, pounds.
        /// </summary>
        WEIGHT = 5,

        /// <summary>
        /// Humidity measured in units: g/kg DA, grain/pound DA.
        /// </summary>
        HUMIDITY = 6,

        /// <summary>
        /// Enthalpie measured in units: J/kg, BTU/Pound.
        /// </summary>
        ENTHALPY = 7,

        /// <summary>
        /// Airflow speed measured in units: m/s, f/s.
        /// </summary>
        SPEED = 8,

        /// <summary>
        /// POWER has no documented unit list, unlike the other types. Values are explicit, so any
        /// new type needs a new number rather than a renumbering of the existing ones. LENGTH and
        /// ALTITUDE share the same units but remain distinct types.
        /// </summary>
        POWER = 9,

        /// <summary>
        /// Mass airflow measured in units: kg/s, lb/s.
        /// </summary>
        MASSFLOW = 10,

        /// <summary>
        /// Percent measured in units: %.
        /// </summary>
        PERCENT = 11,

        /// <summary>
        /// Altitude measured in units: m, foot.
        /// </summary>
        ALTITUDE = 12
    } 
}
