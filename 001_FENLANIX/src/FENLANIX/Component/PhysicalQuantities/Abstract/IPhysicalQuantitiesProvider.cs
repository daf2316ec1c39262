using System.Runtime.InteropServices;
using FENLANIX.Component.Base.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Abstract
{
    /// <summary>
    /// Supports programmable coding for showing and storing physical quantites.
    /// </summary>
    [Guid("E4672AE7-EEAE-45AC-8987-7316A9D82073")]
    [ComVisible(true)]
    public interface IPhysicalQuantitiesProvider : IERIComponent
    {
        /// <summary>
        /// Event raised when physical quantity relations has changed
        /// </summary>
        event PhysicalQuantitiesRelationsChangedEventHandler OnPhysicalQuantitiesRelationsChanged;

        /// <summary>
        /// Gets cubic meter per hour measure.
        /// </summary>
        /// <value>
        /// The cubic meter per hour.
        /// </value>
        string CubicMeterPerHour { get; }

        /// <summary>
        /// Gets cubic foot per minute measure.
        /// </summary>
        /// <value>
        /// The cubic foot per minute.
        /// </value>
        string CubicFootPerMinute { get; }

        /// <summary>
        /// Gets cubic meter per second measure.
        /// </summary>
        /// <value>
        /// The cubic meter per second.
        /// </value>
        string CubicMeterPerSecond { get; }

        /// <summary>
        /// Gets liter per second measure.
        /// </summary>
        /// <value>
        /// The liter per second.
        /// </value>
        string LiterPerSecond { get; }

        /// <summary>
        /// Gets millimeter measure.
        /// </summary>
        /// <value>
        /// The millimeter.
        /// </value>
        string Millimeter { get; }

        /// <summary>
        /// Gets foot measure.
        /// </summary>
        /// <value>
        /// The foot.
        /// </value>
        string Foot { get; }

        /// <summary>
        /// Gets inch measure.
        /// </summary>
        /// <value>
        /// The inch.
        /// </value>
        string Inch { get; }

        /// <summary>
        /// Gets celsius measure.
        /// </summary>
        /// <value>
        /// The celsius.
        /// </value>
        string Celsius { get; }

        /// <summary>
        /// Gets kelvin measure.
        /// </summary>
        /// <value>
        /// The kelvin.
        /// </value>
        string Kelvin { get; }

        /// <summary>
        /// Gets fahrenheit measure.
        /// </summary>
        /// <value>
        /// The fahrenheit.
        /// </value>
        string Fahrenheit { get; }

        /// <summary>
        /// Gets pascal measure.
        /// </summary>
        /// <value>
        /// The pascal.
        /// </value>
        string Pascal { get; }

        /// <summary>
        /// Gets inch water gauge measure.
        /// </summary>
        /// <value>
        /// The inch water gauge.
        /// </value>
        string InchWaterGauge { get; }

        /// <summary>
        /// Gets pounds per square inch measure.
        /// </summary>
        /// <value>
        /// The pounds per square inch.
        /// </value>
        string PoundsPerSquareInch { get; }

        /// <summary>
        /// Gets torr measure.
        /// </summary>
        /// <value>
        /// The torr.
        /// </value>
        string Torr { get; }

        /// <summary>
        /// Gets atmosphere measure.
        /// </summary>
        /// <value>
        /// The atmosphere.
        /// </value>
        string Atmosphere { get; }

        /// <summary>
        /// Gets bar measure.
        /// </summary>
        /// <value>
        /// The bar.
        /// </value>
        string Bar { get; }

        /// <summary>
        /// Gets kilogram measure.
        /// </summary>
        /// <value>
        /// The kilogram.
        /// </value>
        string Kilogram { get; }

        /// <summary>
        /// Gets pound measure.
        /// </summary>
        /// <value>
        /// The pound.
        /// </value>
        string Pound { get; }

        /// <summary>
        /// Gets gram per kilogram measure.
        /// </summary>
        /// <value>
        /// The gram per kilogram.
        /// </value>
        string GramPerKilogram { get; }

        /// <summary>
        /// Gets grain per pounds measure.
        /// </summary>
        /// <value>
        /// The grain per pounds.
        /// </value>
        string GrainPerPounds { get; }

        /// <summary>
        /// Gets kilojoules per kilogram measure.
        /// </summary>
        /// <value>
        /// The kilojoules per kilogram.
        /// </value>
        string KilojoulesPerKilogram { get; }

        /// <summary>
        /// Gets british thermal unit per pound measure.
        /// </summary>
        /// <value>
        /// The british thermal unit per pound.
        /// </value>
        string BritishThermalUnitPerPound { get; }

        /// <summary>
        /// Gets meter per second measure.
        /// </summary>
        /// <value>
        /// The meter per second.
        /// </value>
        string MeterPerSecond { get; }

        /// <summary>
        /// Gets feet per minute measure.
        /// </summary>
        /// <value>
        /// The feet per minute.
        /// </value>
        string FeetPerMinute { get; }

        /// <summary>
        /// Gets kilowatt measure.
        /// </summary>
        /// <value>
        /// The kilowatt.
        /// </value>
        string Kilowatt { get; }

        /// <summary>
        /// Gets british thermal unit per hour measure.
        /// </summary>
        /// <value>
        /// The british thermal unit per hour.
        /// </value>
        string BritishThermalUnitPerHour { get; }

        /// <summary>
        /// Gets kilogram per hour measure.
        /// </summary>
        /// <value>
        /// The kilogram per hour.
        /// </value>
        string KilogramPerHour { get; }

        /// <summary>
        /// Gets pound per hour measure.
        /// </summary>
        /// <value>
        /// The pound per hour.
        /// </value>
        string PoundPerHour { get; }

        /// <summary>
        /// Gets percent measure.
        /// </summary>
        /// <value>
        /// The percent.
        /// </value>
        string Percent { get; }

        /// <summary>
        /// Gets meter measure.
        /// </summary>
        /// <value>
        /// The meter.
        /// </value>
        string Meter { get; }


        #region Conversion Methods

        /// <summary>
        /// Gets the physical quantity type relating measures.
        /// </summary>
        /// <param name="from">From measure.</param>
        /// <param name="to">To measure.</param>
        /// <returns>Physical Quantity Type.</returns>
        PhysicalQuantityType GetPhysicalQuantityType(string from, string to);

        /// <summary>
        /// Converts to physical quantities.
        /// </summary>
        /// <param name="from">From measure.</param>
        /// <param name="to">To measure.</param>
        /// <param name="value">The value.</param>
        /// <returns>Converted Physical Quantity.</returns>
        PhysicalQuantity ConvertToPhysicalQuantity(string from, string to, double value);
        #endregion


        #region Methods
        /// <summary>
        /// Gets physical quantity type relation by a system.
        /// </summary>
        /// <param name="system">System.</param>
        /// <returns>Selected Physical Quantity Type Relations</returns>
        IPhysicalQuantityTypeRelation[] Get(PhysicalQuantitiesSystem system);

        /// <summary>
        /// Gets the all physical quantity type relations.
        /// </summary>
        /// <returns>Selected Physical Quantity Type Relations</returns>
        IPhysicalQuantityTypeRelation[] Get();

        /// <summary>
        /// Gets the physical quantity measure by type.
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>Selected Physical Quantity Measure</returns>
        string Get(PhysicalQuantityType type);

        /// <summary>
        /// Gets the physical quantity measure by type.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="system">System</param>
        /// <returns>Selected Physical Quantity Measure</returns>
        string Get(PhysicalQuantityType type, PhysicalQuantitiesSystem system);

        /// <summary>
        /// Converts specified physical quantity measure values to another measure.
        /// </summary>
        /// <param name="from">From measure.</param>
        /// <param name="to">To measure.</param>
        /// <param name="value">The value.</param>
        /// <returns>Converted value.</returns>
        double Convert(string from, string to, double value);

        /// <summary>
        /// Gets the physical quantity type measures.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Physical Quantity Type Measures.</returns>
        string[] GetPhysicalQuantityTypeMeasures(PhysicalQuantityType type);

        /// <summary>
        /// Sets physical quantity type relation by a system.
        /// </summary>
        /// <param name="system">System.</param>
        void Set(PhysicalQuantitiesSystem system);

        /// <summary>
        /// Sets physical quantity type relation.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="type">The type.</param>
        void Set(string measure, PhysicalQuantityType type);

        /// <summary>
        /// Sets physical quantity type relation.
        /// </summary>
        /// <param name="relations">The relations.</param>
        void Set(IPhysicalQuantityTypeRelation[] relations);
        #endregion
        
    }

}
