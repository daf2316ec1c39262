/*
 * Names units of measure as strings and converts values between them. It also exposes relations
 * between physical quantity types and measures through Get and Set overloads, either for a
 * PhysicalQuantitiesSystem or with no system given. Convert, ConvertToPhysicalQuantity and
 * GetPhysicalQuantityType each take a from and a to measure string.
 */
using NORLELIN.Helper.Converter;
using NORLELIN.Helper.Converter.Enums;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts
{
	/// <summary>
	/// IPhysicalQuantitiesProvider
	/// </summary>
	[Guid("E4672AE7-EEAE-45AC-8987-7316A9D82073"), ComVisible(true)]
	public interface IPhysicalQuantitiesProvider
	{
		event PhysicalQuantitiesRelationsChangedEventHandler OnPhysicalQuantitiesRelationsChanged;

		#region Measures

		/// <summary>
		/// Each upper-case property is marked Obsolete and ComVisible(false). .NET callers still
		/// compile against it, with a warning, while COM clients do not see it; the PascalCase
		/// property beside it is the visible one.
		/// </summary>
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use CubicMeterPerHour instead!")]
		string CUBIC_METER_PER_HOUR { get; }
		/// <summary>
		/// PascalCase replacement for CUBIC_METER_PER_HOUR. Only this form is visible to COM
		/// clients, so renaming or removing it breaks them.
		/// </summary>
		string CubicMeterPerHour { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use CubicFoorPerMinute instead!")]
		string CUBIC_FOOT_PER_MINUTE { get; }
		string CubicFootPerMinute { get; }

		/// <summary>
		/// Unlike its neighbours, CubicMeterPerSecond has no obsolete upper-case twin.
		/// </summary>
		string CubicMeterPerSecond { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use LiterPerSecond instead!")]
		string LITER_PER_SECOND { get; }
		string LiterPerSecond { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Millimeter instead!")]
		string MILLIMETER { get; }
		string Millimeter { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Foot instead!")]
		string FOOT { get; }
		string Foot { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Inch instead!")]
		string INCH { get; }
		string Inch { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Celsius instead!")]
		string CELSIUS { get; }
		string Celsius { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Kelvin instead!")]
		string KELVIN { get; }
		string Kelvin { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Fahrenheit instead!")]
		string FAHRENHEIT { get; }
		string Fahrenheit { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Pascal instead!")]
		string PASCAL { get; }
		string Pascal { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use InchWaterGauge instead!")]
		string INCH_WATER_GAUGE { get; }
		string InchWaterGauge { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use PoundsPerSquareInch instead!")]
		string POUNDS_PER_SQUARE_INCH { get; }

		string PoundsPerSquareInch { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Torr instead!")]
		string TORR { get; }
		string Torr { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Atmosphere instead!")]
		string ATMOSPHERE { get; }
		string Atmosphere { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Bar instead!")]
		string BAR { get; }
		string Bar { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Kilogram instead!")]
		string KILOGRAM { get; }
		string Kilogram { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Pound instead!")]
		string POUND { get; }
		string Pound { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use GramPerKilogram instead!")]
		string GRAM_PER_KILOGRAM { get; }
		string GramPerKilogram { get; }

		/// <summary>
		/// GRAIN_PER_POUNDS and GrainPerPounds keep the same plural spelling, so the pair still
		/// matches by name.
		/// </summary>
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use GrainPerPounds instead!")]
		string GRAIN_PER_POUNDS { get; }

		string GrainPerPounds { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use KilojoulesPerKilogram instead!")]
		string KILOJOULES_PER_KILOGRAM { get; }
		
		string KilojoulesPerKilogram { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use BritishThermalUnitPerPound instead!")]
		string BRITISH_THERMAL_UNIT_PER_POUND { get; }

		/// <summary>
		/// BritishThermalUnitPerPound
		/// </summary>
		string BritishThermalUnitPerPound { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use MeterPerSecond instead!")]
		string METER_PER_SECOND { get; }
		string MeterPerSecond { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use FeetPerMinute instead!")]
		string FEET_PER_MINUTE { get; }
		string FeetPerMinute { get; }

		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Kilowatt instead!")]
		string KILOWATT { get; }
		string Kilowatt { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use BritishThermalUnitPerHour instead!")]
		string BRITISH_THERMAL_UNIT_PER_HOUR { get; }
		string BritishThermalUnitPerHour { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use KilogramPerHour instead!")]
		string KILOGRAM_PER_HOUR { get; }
		string KilogramPerHour { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use PoundPerHour instead!")]
		string POUND_PER_HOUR { get; }
		string PoundPerHour { get; }
		
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Percent instead!")]
		string PERCENT { get; }
		string Percent { get; }

		/// <summary>
		/// Takes two measure strings and returns a PhysicalQuantityType from
		/// NORLELIN.Helper.Converter.Enums, the same enum the Get and Set overloads below take.
		/// </summary>
		NORLELIN.Helper.Converter.Enums.PhysicalQuantityType GetPhysicalQuantityType(string from, string to);
		
		/// <summary>
		/// ConvertToPhysicalQuantity
		/// </summary>
		NORLELIN.Helper.Converter.PhysicalQuantity ConvertToPhysicalQuantity(string from, string to, double value);
		
		/// <summary>
		/// Meter sits after the methods but follows the same pairing of an obsolete upper-case
		/// property and a visible PascalCase one.
		/// </summary>
		[ComVisible(false)][Obsolete("Property is deprecated and in the next version will be removed. Please, use Meter instead!")]
		string METER { get; }
		string Meter { get; }

		#endregion

		#region APIs Methods

		/// <summary>
		/// Returns a PhysicalQuantityTypeRelation array for the given PhysicalQuantitiesSystem; the
		/// next overload takes no argument.
		/// </summary>
		PhysicalQuantityTypeRelation[] Get(PhysicalQuantitiesSystem system);
		PhysicalQuantityTypeRelation[] Get();
		/// <summary>
		/// Returns one string for a PhysicalQuantityType; the next overload also takes a
		/// PhysicalQuantitiesSystem.
		/// </summary>
		string Get(PhysicalQuantityType type);
		string Get(PhysicalQuantityType type, PhysicalQuantitiesSystem system);
		/// <summary>
		/// Convert returns a bare double, whereas ConvertToPhysicalQuantity returns
		/// NORLELIN.Helper.Converter.PhysicalQuantity. That is a different type from the FENLANIX
		/// PhysicalQuantity used by the calculator and entity interfaces.
		/// </summary>
		double Convert(string from, string to, double value);
		/// <summary>
		/// Returns the measure strings for one PhysicalQuantityType as an array.
		/// </summary>
		string[] GetPhysicalQuantityTypeMeasures(PhysicalQuantityType type);
		
		/// <summary>
		/// The three Set overloads take a system, a single measure with its type, or a whole
		/// PhysicalQuantityTypeRelation array, the same array type the first two Get overloads
		/// return.
		/// </summary>
		void Set(PhysicalQuantitiesSystem system);
		void Set(string measure, PhysicalQuantityType type);
		void Set(PhysicalQuantityTypeRelation[] relations);

		#endregion
	}
}
