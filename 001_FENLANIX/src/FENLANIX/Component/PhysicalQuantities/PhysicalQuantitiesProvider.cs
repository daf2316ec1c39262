/*
 * Keeps a table of unit symbols and directed conversions between them for airflow, length,
 * temperature, pressure, weight, humidity, enthalpy, speed, power, mass flow, percent and
 * altitude, and tracks which unit is currently chosen for each quantity type. Every conversion
 * goes through Convert, which searches _relations for the row matching a source and target symbol
 * and runs that row's delegate. Many delegates call Convert again to hop through pascals or
 * meters. The constructor builds the SI and imperial presets and copies the SI one into the
 * current selection. The Set overloads change that selection through _set, which checks a unit
 * against _relations before storing it, and raise OnPhysicalQuantitiesRelationsChanged with before
 * and after snapshots taken by Get.
 */
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using Lookup;
using PhysicalQuantityConversion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FENLANIX.Component.PhysicalQuantities
{
   /// <summary>
   /// One instance serves both as the conversion factory and as the holder of the current unit
   /// choice, so the converters bound in the constructor and the selection state live on the same
   /// object.
   /// </summary>
   internal class PhysicalQuantitiesProvider : IPhysicalQuantityFactory, IPhysicalQuantitiesProvider
   {
      /// <summary>
      /// Each row holds a source symbol, a target symbol, a converter, a quantity type and a flag.
      /// Convert and GetPhysicalQuantityType search these rows in list order, _set accepts a unit
      /// for a type only if some row has that unit as source with that type, and
      /// GetPhysicalQuantityTypeMeasures builds its unit lists from them. No two rows share the
      /// same source and target pair, so a pair of distinct symbols maps to exactly one quantity
      /// type.
      /// </summary>
      private readonly List<QuantityConversionInfo> _relations;
      /// <summary>
      /// Fixed presets, one per system, filled only in the constructor and read by Get(type,
      /// system), Get(system) and Set(system). Changing the selection never writes here.
      /// </summary>
      private readonly Dictionary<PhysicalQuantitiesSystem, Dictionary<PhysicalQuantityType, string>> _systemMeasures;
      /// <summary>
      /// The unit currently chosen for each quantity type. Only _set writes to it, and only by
      /// overwriting an existing key, so its key set stays the twelve types it was copied with.
      /// </summary>
      private readonly Dictionary<PhysicalQuantityType, string> _currentMeasures;

      /// <summary>
      /// Raised after the selection changes, carrying the relations before and after the change:
      /// once per stored Set(measure, type) call and once per whole Set(relations) or Set(system)
      /// batch.
      /// </summary>
      public event PhysicalQuantitiesRelationsChangedEventHandler OnPhysicalQuantitiesRelationsChanged;

      /// <summary>
      /// The constructor reads the unit-symbol properties and binds the converter method groups as
      /// delegates on this instance. Several of those converters call Convert, which reads
      /// _relations, so they only work once the constructor has assigned that list.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PhysicalQuantitiesProvider()
      {
         // Both presets list the same twelve quantity types, and PERCENT uses "%" in both. Each
         // preset symbol is the source of at least one _relations row of the same type, so
         // switching to either preset passes the check in _set.
         _systemMeasures = new Dictionary<PhysicalQuantitiesSystem, Dictionary<PhysicalQuantityType, string>>
         {
            {
               PhysicalQuantitiesSystem.SI,
               new Dictionary<PhysicalQuantityType, string>
               {
                  {
                     PhysicalQuantityType.AIRFLOW,
                     CubicMeterPerHour
                  },
                  {
                     PhysicalQuantityType.LENGTH,
                     Millimeter
                  },
                  {
                     PhysicalQuantityType.TEMPERATURE,
                     Celsius
                  },
                  {
                     PhysicalQuantityType.PRESSURE,
                     Pascal
                  },
                  {
                     PhysicalQuantityType.WEIGHT,
                     Kilogram
                  },
                  {
                     PhysicalQuantityType.HUMIDITY,
                     GramPerKilogram
                  },
                  {
                     PhysicalQuantityType.ENTHALPY,
                     KilojoulesPerKilogram
                  },
                  {
                     PhysicalQuantityType.SPEED,
                     MeterPerSecond
                  },
                  {
                     PhysicalQuantityType.POWER,
                     Kilowatt
                  },
                  {
                     PhysicalQuantityType.MASSFLOW,
                     KilogramPerHour
                  },
                  {
                     PhysicalQuantityType.PERCENT,
                     Percent
                  },
                  {
                     PhysicalQuantityType.ALTITUDE,
                     Meter
                  }
               }
            },
            {
               PhysicalQuantitiesSystem.IMPERIAL,
               new Dictionary<PhysicalQuantityType, string>
               {
                  {
                     PhysicalQuantityType.AIRFLOW,
                     CubicFootPerMinute
                  },
                  {
                     PhysicalQuantityType.LENGTH,
                     Inch
                  },
                  {
                     PhysicalQuantityType.TEMPERATURE,
                     Fahrenheit
                  },
                  {
                     PhysicalQuantityType.PRESSURE,
                     PoundsPerSquareInch
                  },
                  {
                     PhysicalQuantityType.WEIGHT,
                     Pound
                  },
                  {
                     PhysicalQuantityType.HUMIDITY,
                     GrainPerPounds
                  },
                  {
                     PhysicalQuantityType.ENTHALPY,
                     BritishThermalUnitPerPound
                  },
                  {
                     PhysicalQuantityType.SPEED,
                     FeetPerMinute
                  },
                  {
                     PhysicalQuantityType.POWER,
                     BritishThermalUnitPerHour
                  },
                  {
                     PhysicalQuantityType.MASSFLOW,
                     PoundPerHour
                  },
                  {
                     PhysicalQuantityType.PERCENT,
                     Percent
                  },
                  {
                     PhysicalQuantityType.ALTITUDE,
                     Foot
                  }
               }
            }
         };
         // Row order matters where a search matches on the source alone. GetPhysicalQuantityType
         // with equal units takes the first row whose source matches. Because the length rows come
         // before the altitude rows, "m" and "ft" resolve to LENGTH there. The rows built with
         // true are the length rows starting from meters and the altitude rows that go from a
         // pressure unit to a height.
         _relations = new List<QuantityConversionInfo>
         {
            new QuantityConversionInfo(CubicMeterPerHour, CubicFootPerMinute, ConvertCubicMeterPerHourToCubicFootPerMinute, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicMeterPerHour, LiterPerSecond, ConvertCubicMeterPerHourToLiterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicMeterPerHour, CubicMeterPerSecond, ConvertCubicMeterPerHourToCubicMeterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicFootPerMinute, CubicMeterPerHour, ConvertCubicFootPerMinuteToCubicMeterPerHour, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicFootPerMinute, LiterPerSecond, ConvertCubicFootPerMinuteToLiterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicFootPerMinute, CubicMeterPerSecond, ConvertCubicFootPerMinuteToCubicMeterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(LiterPerSecond, CubicMeterPerHour, ConvertLiterPerSecondToCubicMeterPerHour, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(LiterPerSecond, CubicFootPerMinute, ConvertLiterPerSecondToCubicFootPerMinute, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(LiterPerSecond, CubicMeterPerSecond, ConvertLiterPerSecondToCubicMeterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicMeterPerSecond, CubicMeterPerHour, ConvertCubicMeterPerSecondToCubicMeterPerHour, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicMeterPerSecond, CubicFootPerMinute, ConvertCubicMeterPerSecondToCubicFootPerMinute, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(CubicMeterPerSecond, LiterPerSecond, ConvertCubicMeterPerSecondToLiterPerSecond, PhysicalQuantityType.AIRFLOW, false),
            new QuantityConversionInfo(Millimeter, Foot, ConvertMilimeterToFoot, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Millimeter, Inch, ConvertMilimeterToInch, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Millimeter, Meter, ConvertMilimeterToMeter, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Inch, Millimeter, ConvertInchToMilimeter, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Inch, Foot, ConvertInchToFoot, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Inch, Meter, ConvertInchToMeter, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Foot, Millimeter, ConvertFootToMilimeter, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Foot, Inch, ConvertFootToInch, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Foot, Meter, ConvertFootToMeter, PhysicalQuantityType.LENGTH, false),
            new QuantityConversionInfo(Meter, Millimeter, ConvertMeterToMilimeter, PhysicalQuantityType.LENGTH, true),
            new QuantityConversionInfo(Meter, Foot, ConvertMeterToFoot, PhysicalQuantityType.LENGTH, true),
            new QuantityConversionInfo(Meter, Inch, ConvertMeterToInch, PhysicalQuantityType.LENGTH, true),
            new QuantityConversionInfo(Celsius, Kelvin, ConvertCeliusToKelvin, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Celsius, Fahrenheit, ConvertCeliusToFahrenheit, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Fahrenheit, Kelvin, ConvertFahrenheitToKelvin, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Fahrenheit, Celsius, ConvertFahrenheitToCelsius, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Kelvin, Celsius, ConvertKelvinToCelsius, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Kelvin, Fahrenheit, ConvertKelvinToFahrenheit, PhysicalQuantityType.TEMPERATURE, false),
            new QuantityConversionInfo(Pascal, PoundsPerSquareInch, ConvertPascalToPoundsPerSquareInch, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Pascal, InchWaterGauge, ConvertPascalToInchWaterGauge, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Pascal, Torr, ConvertPascalToTorr, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Pascal, Atmosphere, ConvertPascalToAtmosphere, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Pascal, Bar, ConvertPascalToBar, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, Pascal, ConvertPoundsPerSquareInchToPascal, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, InchWaterGauge, ConvertPoundsPerSquareInchToInchwaterGauge, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, Torr, ConvertPoundsPerSquareInchToTorr, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, Atmosphere, ConvertPoundsPerSquareInchToAtmosphere, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, Bar, ConvertPoundsPerSquareInchToBar, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(InchWaterGauge, Pascal, ConvertInchWaterGaugeToPascal, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(InchWaterGauge, PoundsPerSquareInch, ConvertInchWaterGaugeToPoundsPerSquareInch, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(InchWaterGauge, Torr, ConvertInchWaterGaugeToTorr, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(InchWaterGauge, Atmosphere, ConvertInchWaterGaugeToAtmosphere, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(InchWaterGauge, Bar, ConvertInchWaterGaugeToBar, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Torr, Pascal, ConvertTorrToPascal, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Torr, PoundsPerSquareInch, ConvertTorrToPoundsPerSquareInch, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Torr, Atmosphere, ConvertTorrToAtmosphere, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Torr, Bar, ConvertTorrToBar, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Torr, InchWaterGauge, ConvertTorrToInchWaterGauge, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Atmosphere, Pascal, ConvertAtmosphereToPascal, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Atmosphere, InchWaterGauge, ConvertAtmosphereToInchWaterGauge, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Atmosphere, Torr, ConvertAtmosphereToTorr, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Atmosphere, PoundsPerSquareInch, ConvertAtmosphereToPoundsPerSquareInch, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Atmosphere, Bar, ConvertAtmosphereToBar, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Bar, Pascal, ConvertBarToPascal, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Bar, InchWaterGauge, ConvertBarToInchWaterGauge, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Bar, Torr, ConvertBarToTorr, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Bar, PoundsPerSquareInch, ConvertBarToPoundsPerSquareInch, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Bar, Atmosphere, ConvertBarToAtmosphere, PhysicalQuantityType.PRESSURE, false),
            new QuantityConversionInfo(Kilogram, Pound, ConvertKilogramToPounds, PhysicalQuantityType.WEIGHT, false),
            new QuantityConversionInfo(Pound, Kilogram, ConvertPoundsToKilogram, PhysicalQuantityType.WEIGHT, false),
            new QuantityConversionInfo(GramPerKilogram, GrainPerPounds, ConvertGramPerKilogramToGrainPerPounds, PhysicalQuantityType.HUMIDITY, false),
            new QuantityConversionInfo(GrainPerPounds, GramPerKilogram, ConvertGrainPerPoundsToGramPerKilogram, PhysicalQuantityType.HUMIDITY, false),
            new QuantityConversionInfo(KilojoulesPerKilogram, BritishThermalUnitPerPound, ConvertKilojoulesPerKilogramToBritishTheralUnitPerPound, PhysicalQuantityType.ENTHALPY, false),
            new QuantityConversionInfo(BritishThermalUnitPerPound, KilojoulesPerKilogram, ConvertBritishTheralUnitPerPoundToKilojoulesPerKilogram, PhysicalQuantityType.ENTHALPY, false),
            new QuantityConversionInfo(MeterPerSecond, FeetPerMinute, ConvertMeterPerSecondToFeetPerMinute, PhysicalQuantityType.SPEED, false),
            new QuantityConversionInfo(FeetPerMinute, MeterPerSecond, ConvertFeetPerMinuteToMeterPerSecond, PhysicalQuantityType.SPEED, false),
            new QuantityConversionInfo(Kilowatt, BritishThermalUnitPerHour, ConvertKilowatToBrithisThermalUnitPerHour, PhysicalQuantityType.POWER, false),
            new QuantityConversionInfo(BritishThermalUnitPerHour, Kilowatt, ConvertBrithisThermalUnitPerHourToKilowat, PhysicalQuantityType.POWER, false),
            new QuantityConversionInfo(KilogramPerHour, PoundPerHour, ConvertKilogramPerHourToPoundPerHour, PhysicalQuantityType.MASSFLOW, false),
            new QuantityConversionInfo(PoundPerHour, KilogramPerHour, ConvertPoundPerHourToKilogramPerHour, PhysicalQuantityType.MASSFLOW, false),
            new QuantityConversionInfo(Percent, Percent, ConvertPercentToPercent, PhysicalQuantityType.PERCENT, false),
            new QuantityConversionInfo(Meter, Pascal, ConvertMeterToPascal, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, Pascal, ConvertFootToPascal, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Pascal, Meter, ConvertPascalToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Pascal, Foot, ConvertPascalToFoot, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Meter, InchWaterGauge, ConvertMeterToInchWaterGauge, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, InchWaterGauge, ConvertFootToInchWaterGauge, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(InchWaterGauge, Meter, ConvertInchWaterGaugeToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(InchWaterGauge, Foot, ConvertInchWaterGaugeToFoot, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Meter, PoundsPerSquareInch, ConvertMeterToPoundsPerSquareInch, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, PoundsPerSquareInch, ConvertFootToPoundsPerSquareInch, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(PoundsPerSquareInch, Meter, ConvertPoundsPerSquareInchToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(PoundsPerSquareInch, Foot, ConvertPoundsPerSquareInchToFoot, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Meter, Torr, ConvertMeterToTorr, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, Torr, ConvertFootToTorr, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Torr, Meter, ConvertTorrToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Torr, Foot, ConvertTorrToFoot, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Meter, Atmosphere, ConvertMeterToAtmosphere, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, Atmosphere, ConvertFootToAtmosphere, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Atmosphere, Meter, ConvertAtmosphereToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Atmosphere, Foot, ConvertAtmosphereToFoot, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Meter, Bar, ConvertMeterToBar, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Foot, Bar, ConvertFootToBar, PhysicalQuantityType.ALTITUDE, false),
            new QuantityConversionInfo(Bar, Meter, ConvertBarToMeter, PhysicalQuantityType.ALTITUDE, true),
            new QuantityConversionInfo(Bar, Foot, ConvertBarToFoot, PhysicalQuantityType.ALTITUDE, true)
         };
         // The SI preset is copied into a new dictionary, so later edits by _set leave
         // _systemMeasures untouched and Set(SI) can restore the original choice.
         _currentMeasures = new Dictionary<PhysicalQuantityType, string>(_systemMeasures[PhysicalQuantitiesSystem.SI]);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void InvokePhysicalQuantitiesRelationsChanged(PhysicalQuantityEventArgs e)
      {
         // The delegate is read into a local before the null test, so an unsubscribe that happens
         // between the test and the call cannot leave a null to invoke.
         PhysicalQuantitiesRelationsChangedEventHandler handler = OnPhysicalQuantitiesRelationsChanged;
         // Handlers run synchronously on the caller's thread. By this point _currentMeasures has
         // already been changed, so an exception from a handler surfaces from Set after the new
         // units are stored.
         if (handler != null)
            handler(this, e);
      }

      /// <summary>
      /// Identity conversion. The Percent-to-Percent row it backs gives "%" a source entry, so _set
      /// accepts "%" for PERCENT and GetPhysicalQuantityTypeMeasures(PERCENT) returns it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPercentToPercent(double value)
      {
         return value;
      }

      /// <summary>
      /// These symbols are the keys that every lookup compares with string.Equals, which is ordinal
      /// and case-sensitive. Callers must pass them exactly, for example "m³/h" with the
      /// superscript three; "M3/h" matches no row and makes Convert throw.
      /// </summary>
      public string CubicMeterPerHour
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "m³/h";
         }
      }

      public string CubicFootPerMinute
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "cfm";
         }
      }

      public string CubicMeterPerSecond
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "m³/s";
         }
      }

      public string LiterPerSecond
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "l/s";
         }
      }

      public string Millimeter
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "mm";
         }
      }

      public string Foot
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "ft";
         }
      }

      /// <summary>
      /// "inch" is the length symbol and differs from the pressure symbol "In W.G.", so a length
      /// inch never matches a water-gauge row.
      /// </summary>
      public string Inch
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "inch";
         }
      }

      public string Celsius
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // The degree sign is part of the key. "C" alone or "ºC" written with a different
            // character will not match.
            return "°C";
         }
      }

      public string Kelvin
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "K";
         }
      }

      public string Fahrenheit
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "°F";
         }
      }

      public string Pascal
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "Pa";
         }
      }

      public string InchWaterGauge
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // The spaces and periods belong to the key, so any variant spelling fails every
            // lookup.
            return "In W.G.";
         }
      }

      public string PoundsPerSquareInch
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "psi";
         }
      }

      public string Torr
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "torr";
         }
      }

      public string Atmosphere
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "atm";
         }
      }

      public string Bar
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "bar";
         }
      }

      public string Kilogram
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "kg";
         }
      }

      public string Pound
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "lb";
         }
      }

      public string GramPerKilogram
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "g/kg";
         }
      }

      public string GrainPerPounds
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "gr/lb";
         }
      }

      public string KilojoulesPerKilogram
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "kJ/kg";
         }
      }

      public string BritishThermalUnitPerPound
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "BTU/lb";
         }
      }

      public string MeterPerSecond
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "m/s";
         }
      }

      public string FeetPerMinute
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "fpm";
         }
      }

      public string Kilowatt
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "kW";
         }
      }

      public string BritishThermalUnitPerHour
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "BTU/h";
         }
      }

      public string KilogramPerHour
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "kg/h";
         }
      }

      public string PoundPerHour
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "lb/h";
         }
      }

      /// <summary>
      /// The same symbol appears in both presets, so switching systems leaves PERCENT unchanged.
      /// </summary>
      public string Percent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "%";
         }
      }

      /// <summary>
      /// "m" is the source of both LENGTH and ALTITUDE rows. For a conversion from meters, the
      /// target symbol decides which type applies: "mm" gives LENGTH, "Pa" gives ALTITUDE.
      /// </summary>
      public string Meter
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return "m";
         }
      }

      /// <summary>
      /// The upper-case properties return the same strings by reading their PascalCase
      /// counterparts, so either spelling yields an equal key for Convert and _set.
      /// </summary>
      public string CUBIC_METER_PER_HOUR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return CubicMeterPerHour;
         }
      }

      public string CUBIC_FOOT_PER_MINUTE
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return CubicFootPerMinute;
         }
      }

      public string LITER_PER_SECOND
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return LiterPerSecond;
         }
      }

      public string MILLIMETER
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Millimeter;
         }
      }

      public string FOOT
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Foot;
         }
      }

      public string INCH
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Inch;
         }
      }

      public string CELSIUS
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Celsius;
         }
      }

      public string KELVIN
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Kelvin;
         }
      }

      public string FAHRENHEIT
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Fahrenheit;
         }
      }

      public string PASCAL
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Pascal;
         }
      }

      public string INCH_WATER_GAUGE
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return InchWaterGauge;
         }
      }

      public string POUNDS_PER_SQUARE_INCH
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return PoundsPerSquareInch;
         }
      }

      public string TORR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Torr;
         }
      }

      public string ATMOSPHERE
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Atmosphere;
         }
      }

      public string BAR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Bar;
         }
      }

      public string KILOGRAM
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Kilogram;
         }
      }

      public string POUND
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Pound;
         }
      }

      public string GRAM_PER_KILOGRAM
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return GramPerKilogram;
         }
      }

      public string GRAIN_PER_POUNDS
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return GrainPerPounds;
         }
      }

      public string KILOJOULES_PER_KILOGRAM
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return KilojoulesPerKilogram;
         }
      }

      public string BRITISH_THERMAL_UNIT_PER_POUND
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return BritishThermalUnitPerPound;
         }
      }

      public string METER_PER_SECOND
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return MeterPerSecond;
         }
      }

      public string FEET_PER_MINUTE
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return FeetPerMinute;
         }
      }

      public string KILOWATT
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Kilowatt;
         }
      }

      public string BRITISH_THERMAL_UNIT_PER_HOUR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return BritishThermalUnitPerHour;
         }
      }

      public string KILOGRAM_PER_HOUR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return KilogramPerHour;
         }
      }

      public string POUND_PER_HOUR
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return PoundPerHour;
         }
      }

      public string PERCENT
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Percent;
         }
      }

      public string METER
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return Meter;
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerHourToCubicFootPerMinute(double value)
      {
         // Scales by a fixed factor: 100 m³/h × 0.5886 = 58.86 cfm.
         return value * 0.5886;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicFootPerMinuteToCubicMeterPerHour(double value)
      {
         // 58.86 cfm × 1.699 = 100.00314 m³/h, so a round trip with the factor above comes back
         // close to, but not exactly at, the starting value.
         return value * 1.699;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertLiterPerSecondToCubicMeterPerHour(double value)
      {
         // 10 l/s × 3.6 = 36 m³/h.
         return value * 3.6d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerHourToLiterPerSecond(double value)
      {
         // 36 m³/h × 0.2777… = 10 l/s, the reciprocal of the factor above.
         return value * 0.2777777777777778d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerHourToCubicMeterPerSecond(double value)
      {
         // 3600 m³/h × 0.000277777777777778 gives about 1 m³/s.
         return value * 0.000277777777777778d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicFootPerMinuteToLiterPerSecond(double value)
      {
         // 1 cfm gives about 0.4719 l/s.
         return value * 0.471947443d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicFootPerMinuteToCubicMeterPerSecond(double value)
      {
         // 1000 cfm gives about 0.4719 m³/s, a thousandth of the l/s factor above.
         return value * 0.0004719474432d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertLiterPerSecondToCubicFootPerMinute(double value)
      {
         // 1 l/s gives 2.11888 cfm.
         return value * 2.11888d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertLiterPerSecondToCubicMeterPerSecond(double value)
      {
         return value * 0.001d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerSecondToCubicFootPerMinute(double value)
      {
         // 1 m³/s gives about 2118.88 cfm, a thousand times the l/s factor.
         return value * 2118.8800032893155d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerSecondToCubicMeterPerHour(double value)
      {
         // 1 m³/s gives 3600 m³/h.
         return value * 3600d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCubicMeterPerSecondToLiterPerSecond(double value)
      {
         return value * 1000d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMilimeterToFoot(double value)
      {
         // 304.8 mm × 0.00328083989501 gives about 1 ft.
         return value * 0.00328083989501d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToMilimeter(double value)
      {
         // 1 ft gives 304.8 mm plus a tiny fractional tail carried by the factor.
         return value * 304.8000000002902d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMilimeterToInch(double value)
      {
         return value * 0.03937007874015748d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchToMilimeter(double value)
      {
         // 2 inch × 25.4 = 50.8 mm.
         return value * 25.4d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToInch(double value)
      {
         // 1 ft gives 12 inch.
         return value * 12d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchToFoot(double value)
      {
         // 12 inch × 0.083333 = 0.999996 ft, while the reverse factor turns 1 ft back into exactly
         // 12 inch.
         return value * 0.083333d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMilimeterToMeter(double value)
      {
         return value * 0.001d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToMeter(double value)
      {
         return value * 0.3048d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchToMeter(double value)
      {
         return value * 0.0254d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToMilimeter(double value)
      {
         return value * 1000d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToFoot(double value)
      {
         // 1 m gives 3.2808399 ft; ConvertFootToMeter maps 3.2808399 ft back to about 1 m.
         return value * 3.2808399d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToInch(double value)
      {
         return value * 39.3700787d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCeliusToKelvin(double value)
      {
         // Temperature conversions shift as well as scale, so they cannot be written as a single
         // factor like the others: 0 °C gives 273.15 K.
         return value + 273.15d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKelvinToCelsius(double value)
      {
         return value - 273.15d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertCeliusToFahrenheit(double value)
      {
         // Multiplies, divides, then adds the offset: 100 °C gives 212 °F, and -40 °C gives -40
         // °F.
         return value * 9.0 / 5.0 + 32.0;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFahrenheitToCelsius(double value)
      {
         // Removes the offset before scaling: 212 °F gives 100 °C.
         return (value - 32.0) * 5.0 / 9.0;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFahrenheitToKelvin(double value)
      {
         // 32 °F gives 273.15 K; this is the Fahrenheit-to-Celsius step followed by the Kelvin
         // offset.
         return 5.0 * (value - 32.0) / 9.0 + 273.15;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKelvinToFahrenheit(double value)
      {
         // 0 K gives 9 × (-273.15) / 5 + 32 = -459.67 °F.
         return 9.0 * (value - 273.15) / 5.0 + 32.0;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToInchWaterGauge(double value)
      {
         // 249.0889 Pa × 0.00401463078662 gives about 1 In W.G., matching the reverse factor.
         return value * 0.00401463078662d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToPoundsPerSquareInch(double value)
      {
         return value * 0.00014503773800722d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToTorr(double value)
      {
         return value * 0.0075006167382113d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToAtmosphere(double value)
      {
         // 101325 Pa gives about 1.0 atm.
         return value * 9.869233E-06d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToBar(double value)
      {
         // 100000 Pa gives 1 bar.
         return value * 1E-05d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToPascal(double value)
      {
         return value * 249.08890833319208d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToPascal(double value)
      {
         // 1 psi gives 6894.75728 Pa.
         return value * 6894.75728d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToPascal(double value)
      {
         return value * 133.32237d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToPascal(double value)
      {
         // 1 atm gives 101325.01 Pa.
         return value * 101325.01d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToInchWaterGauge(double value)
      {
         // Pressure pairs without their own factor go through pascals: the source unit's own
         // factor turns the value into Pa, and Convert then runs the Pa-to-target row. For
         // example, 1 atm → 101325.01 Pa → about 406.78 In W.G. The other atm, In W.G., psi, torr
         // and bar cross conversions below follow this same two-step path.
         double pascals = ConvertAtmosphereToPascal(value);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToTorr(double value)
      {
         double pascals = ConvertAtmosphereToPascal(value);
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToBar(double value)
      {
         double pascals = ConvertAtmosphereToPascal(value);
         // 1 atm → 101325.01 Pa → 1.0132501 bar.
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToPoundsPerSquareInch(double value)
      {
         double pascals = ConvertAtmosphereToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToPascal(double value)
      {
         // 1 bar gives 100000 Pa, the inverse of ConvertPascalToBar.
         return value * 100000d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToPoundsPerSquareInch(double value)
      {
         // 1 In W.G. → about 249.09 Pa → about 0.0361 psi.
         double pascals = ConvertInchWaterGaugeToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToTorr(double value)
      {
         double pascals = ConvertInchWaterGaugeToPascal(value);
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToAtmosphere(double value)
      {
         double pascals = ConvertInchWaterGaugeToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToBar(double value)
      {
         double pascals = ConvertInchWaterGaugeToPascal(value);
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToInchwaterGauge(double value)
      {
         double pascals = ConvertPoundsPerSquareInchToPascal(value);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToTorr(double value)
      {
         double pascals = ConvertPoundsPerSquareInchToPascal(value);
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToAtmosphere(double value)
      {
         double pascals = ConvertPoundsPerSquareInchToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToBar(double value)
      {
         double pascals = ConvertPoundsPerSquareInchToPascal(value);
         // 1 psi → 6894.75728 Pa → 0.0689475728 bar.
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToPoundsPerSquareInch(double value)
      {
         double pascals = ConvertTorrToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToAtmosphere(double value)
      {
         double pascals = ConvertTorrToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToBar(double value)
      {
         double pascals = ConvertTorrToPascal(value);
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToInchWaterGauge(double value)
      {
         double pascals = ConvertTorrToPascal(value);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToInchWaterGauge(double value)
      {
         double pascals = ConvertBarToPascal(value);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToTorr(double value)
      {
         double pascals = ConvertBarToPascal(value);
         // 1 bar → 100000 Pa → about 750.06 torr.
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToAtmosphere(double value)
      {
         double pascals = ConvertBarToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToPoundsPerSquareInch(double value)
      {
         double pascals = ConvertBarToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKilogramToPounds(double value)
      {
         // 1 kg gives about 2.20462 lb.
         return value * 2.20462262185;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsToKilogram(double value)
      {
         // 1 lb gives 0.45359237 kg.
         return value * 0.45359237;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertGramPerKilogramToGrainPerPounds(double value)
      {
         // 10 g/kg × 7 = 70 gr/lb.
         return value * 7d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertGrainPerPoundsToGramPerKilogram(double value)
      {
         // 70 gr/lb × 0.142857 = 9.99999 g/kg, close to the reciprocal of the factor above.
         return value * 0.142857;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKilojoulesPerKilogramToBritishTheralUnitPerPound(double value)
      {
         // 10 kJ/kg gives about 4.299 BTU/lb.
         return value * 0.429922614;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBritishTheralUnitPerPoundToKilojoulesPerKilogram(double value)
      {
         // 1 BTU/lb gives 2.326 kJ/kg.
         return value * 2.326;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterPerSecondToFeetPerMinute(double value)
      {
         // 1 m/s gives 196.85 fpm. The reverse factor is 0.00508, so 196.85 fpm gives about
         // 1 m/s.
         return value * 196.85d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFeetPerMinuteToMeterPerSecond(double value)
      {
         // 1000 fpm × 0.00508 = 5.08 m/s.
         return value * 0.00508d;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKilowatToBrithisThermalUnitPerHour(double value)
      {
         // 1 kW gives 3412.142 BTU/h.
         return value * 3412.142;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBrithisThermalUnitPerHourToKilowat(double value)
      {
         // 3412.142 BTU/h × 0.00029307107 gives about 1 kW.
         return value * 0.00029307107;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertKilogramPerHourToPoundPerHour(double value)
      {
         // 100 kg/h × 2.204623 = 220.4623 lb/h.
         return value * 2.204623;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundPerHourToKilogramPerHour(double value)
      {
         // 220.4623 lb/h × 0.453592 gives about 100 kg/h.
         return value * 0.453592;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToFoot(double value)
      {
         // Altitude conversions chain through pascals and meters: first Convert runs the In
         // W.G.-to-Pa row, then the pressure-to-height formula, then the m-to-ft length row. The
         // formula puts 101325 Pa at 0 m, so 1 In W.G. (about 249 Pa) lands near 51560 m before
         // the conversion to feet.
         double pascals = Convert(InchWaterGauge, Pascal, value);
         double meters = ConvertPascalToMeter(pascals);
         return Convert(Meter, Foot, meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToInchWaterGauge(double value)
      {
         // Reverse path: ft to m through the length row, height to Pa, then the Pa-to-In W.G. row.
         // For example, 0 ft → 101325 Pa → about 406.78 In W.G.
         double meters = Convert(Foot, Meter, value);
         double pascals = ConvertMeterToPascal(meters);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertInchWaterGaugeToMeter(double value)
      {
         double pascals = Convert(InchWaterGauge, Pascal, value);
         return ConvertPascalToMeter(pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToInchWaterGauge(double value)
      {
         double pascals = ConvertMeterToPascal(value);
         return Convert(Pascal, InchWaterGauge, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToPascal(double value)
      {
         // Exponential height-to-pressure model anchored at 101325 Pa for 0 m. For example, 1000 m
         // gives 101325 × e^(-0.116525), about 90180 Pa. Heights below zero give more than 101325
         // Pa.
         return 101325.0 * Math.Exp(-0.00011652500854677651 * value);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToMeter(double value)
      {
         // Inverse of the model above, using the same constant: 101325 Pa gives 0 m and about
         // 90180 Pa gives about 1000 m. An input of 0 makes Math.Log return negative infinity, so
         // the result is positive infinity; a negative input gives NaN. Neither case throws.
         return Math.Log(value / 101325.0) / -0.00011652500854677651;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToPascal(double value)
      {
         // 1000 ft → 304.8 m → about 97790 Pa.
         double meters = Convert(Foot, Meter, value);
         return ConvertMeterToPascal(meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPascalToFoot(double value)
      {
         // Pa to height, then the m-to-ft length row: 101325 Pa gives 0 ft.
         double meters = ConvertPascalToMeter(value);
         return Convert(Meter, Foot, meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToPoundsPerSquareInch(double value)
      {
         // 0 m → 101325 Pa → about 14.696 psi.
         double pascals = ConvertMeterToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToPoundsPerSquareInch(double value)
      {
         double pascals = ConvertFootToPascal(value);
         return Convert(Pascal, PoundsPerSquareInch, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToTorr(double value)
      {
         double pascals = ConvertMeterToPascal(value);
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToTorr(double value)
      {
         double pascals = ConvertFootToPascal(value);
         return Convert(Pascal, Torr, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToAtmosphere(double value)
      {
         double pascals = ConvertMeterToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToAtmosphere(double value)
      {
         double pascals = ConvertFootToPascal(value);
         return Convert(Pascal, Atmosphere, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertMeterToBar(double value)
      {
         double pascals = ConvertMeterToPascal(value);
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertFootToBar(double value)
      {
         double pascals = ConvertFootToPascal(value);
         return Convert(Pascal, Bar, pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToMeter(double value)
      {
         // Uses the psi-to-Pa row through Convert rather than the direct method; the factor is the
         // same. For example, 14.696 psi gives about 101325 Pa and so a height near 0 m.
         double pascals = Convert(PoundsPerSquareInch, Pascal, value);
         return ConvertPascalToMeter(pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertPoundsPerSquareInchToFoot(double value)
      {
         double pascals = Convert(PoundsPerSquareInch, Pascal, value);
         double meters = ConvertPascalToMeter(pascals);
         return Convert(Meter, Foot, meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToMeter(double value)
      {
         double pascals = Convert(Torr, Pascal, value);
         return ConvertPascalToMeter(pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertTorrToFoot(double value)
      {
         double pascals = Convert(Torr, Pascal, value);
         double meters = ConvertPascalToMeter(pascals);
         return Convert(Meter, Foot, meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToMeter(double value)
      {
         // 1 atm → 101325.01 Pa, slightly above the model's zero point, so the result is just
         // below zero, about -0.0008 m.
         double pascals = Convert(Atmosphere, Pascal, value);
         return ConvertPascalToMeter(pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertAtmosphereToFoot(double value)
      {
         double pascals = Convert(Atmosphere, Pascal, value);
         double meters = ConvertPascalToMeter(pascals);
         return Convert(Meter, Foot, meters);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToMeter(double value)
      {
         double pascals = Convert(Bar, Pascal, value);
         // 1 bar → 100000 Pa → about 113 m.
         return ConvertPascalToMeter(pascals);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private double ConvertBarToFoot(double value)
      {
         double pascals = Convert(Bar, Pascal, value);
         double meters = ConvertPascalToMeter(pascals);
         return Convert(Meter, Foot, meters);
      }

      /// <summary>
      /// Central lookup that every public conversion and most chained converters use. If the two
      /// symbols are equal, the value comes back unchanged even for a symbol found in no row, so
      /// ("K", "K", 5) gives 5. A null from throws NullReferenceException on the Equals call. Two
      /// symbols from different quantity types, such as "kg" and "m", have no row and throw.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public double Convert(string from, string to, double value)
      {
         if (from.Equals(to))
            return value;

         // Linear scan over all rows on every call. Chained converters call Convert again, so psi
         // to ft, for example, runs three scans.
         QuantityConversionInfo item = _relations.FirstOrDefault((QuantityConversionInfo el) => el.GetFromUnit().Equals(from) && el.GetToUnit().Equals(to));
         // A pair with no row raises NotImplementedException, whose localized message is formatted
         // with the source and target symbols.
         if (item == null)
            throw new NotImplementedException(string.Format(LocalizedStrings.GetString(13844), from, to));
         // Runs the row's converter: ("inch", "mm", 2) gives 50.8.
         return item.GetConverter()(value);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public PhysicalQuantity ConvertToPhysicalQuantity(string from, string to, double value)
      {
         // Object initializers assign in the order written, so the type lookup runs before
         // Convert; an unknown pair therefore throws from GetPhysicalQuantityType first. Measure
         // holds the target symbol. With equal symbols the type comes from the first row with that
         // source, so ("m", "m", 5) is typed LENGTH.
         return new PhysicalQuantity
         {
            Measure = to,
            Type = GetPhysicalQuantityType(from, to),
            Value = Convert(from, to, value)
         };
      }

      /// <summary>
      /// When a call passes only three arguments, C# overload resolution prefers the overload
      /// above, which needs no default filled in. This one is reached only when a type is passed
      /// explicitly.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PhysicalQuantity ConvertToPhysicalQuantity(string from, string to, double value, PhysicalQuantityType type = PhysicalQuantityType.UNDEFINED)
      {
         // UNDEFINED means the type is derived from the pair. Any other value is stored as given,
         // with no check against the units: ("m", "m", 100, ALTITUDE) keeps ALTITUDE, where
         // derivation would give LENGTH.
         PhysicalQuantityType resolvedType = (type.Equals(PhysicalQuantityType.UNDEFINED)) ? GetPhysicalQuantityType(from, to) : type;
         return new PhysicalQuantity
         {
            Measure = to,
            Type = resolvedType,
            Value = Convert(from, to, value)
         };
      }

      /// <summary>
      /// Finds the quantity type of a conversion. It uses the same lookup and throws the same
      /// exception as Convert for distinct symbols.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PhysicalQuantityType GetPhysicalQuantityType(string from, string to)
      {
         // For equal symbols the target is ignored and the first row with that source decides: "m"
         // and "ft" give LENGTH, "Pa" gives PRESSURE, "%" gives PERCENT. A symbol that is the
         // source of no row yields null here, and the call on it throws NullReferenceException.
         if (from.Equals(to))
            return _relations.FirstOrDefault((QuantityConversionInfo el) => el.GetFromUnit().Equals(from)).GetQuantityType();

         // For distinct symbols the matching row decides: ("Pa", "m") gives ALTITUDE and ("Pa",
         // "bar") gives PRESSURE.
         QuantityConversionInfo item = _relations.FirstOrDefault((QuantityConversionInfo el) => el.GetFromUnit().Equals(from) && el.GetToUnit().Equals(to));
         if (item == null)
            throw new NotImplementedException(string.Format(LocalizedStrings.GetString(13844), from, to));
         return item.GetQuantityType();
      }

      /// <summary>
      /// Lists the source symbols offered for a quantity type, in the order they first appear as a
      /// source in _relations.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public string[] GetPhysicalQuantityTypeMeasures(PhysicalQuantityType type)
      {
         // UNDEFINED returns null rather than an empty array, so callers must test for null.
         if (type.Equals(PhysicalQuantityType.UNDEFINED))
            return null;

         // Keeps list order, so AIRFLOW yields m³/h, cfm, l/s, m³/s and PRESSURE yields Pa, psi,
         // In W.G., torr, atm, bar.
         QuantityConversionInfo[] items = _relations.Where((QuantityConversionInfo el) => el.GetQuantityType().Equals(type)).ToArray();
         List<string> measures = new List<string>();
         // This is meant to collect each source unit once. Because GetIsHidden() sits inside the
         // Exists predicate, a row marked hidden is skipped as soon as measures holds any entry. For
         // LENGTH that yields mm, inch, ft; "m" is dropped because every Meter-source row is
         // flagged true. For ALTITUDE it yields m and ft, and the pressure-unit sources are
         // dropped. The query runs lazily against measures while measures is filled, so each check sees the
         // entries added so far.
         foreach (QuantityConversionInfo item in items.Where((QuantityConversionInfo v) => !measures.Exists((string el) => el.Equals(v.GetFromUnit()) || v.GetIsHidden())))
            measures.Add(item.GetFromUnit());
         // A new array on every call, so callers may change it without touching the row table.
         return measures.ToArray();
      }

      /// <summary>
      /// Snapshot of the current selection as relation objects. The array is rebuilt on each call,
      /// so a snapshot taken before a change still shows the old units. _set and Set(relations)
      /// rely on this to report the previous state.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public IPhysicalQuantityTypeRelation[] Get()
      {
         List<PhysicalQuantityTypeRelation> list = new List<PhysicalQuantityTypeRelation>();
         foreach (KeyValuePair<PhysicalQuantityType, string> item in _currentMeasures)
            list.Add(new PhysicalQuantityTypeRelation(item.Value, item.Key));
         return list.ToArray();
      }

      /// <summary>
      /// Direct indexer lookup. A type that is not in the selection, such as UNDEFINED, throws
      /// KeyNotFoundException.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public string Get(PhysicalQuantityType type)
      {
         return _currentMeasures[type];
      }

      /// <summary>
      /// Reads a preset without touching the selection. An unknown system or type throws
      /// KeyNotFoundException here, unlike Get(system), which throws NotImplementedException with
      /// localized text.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public string Get(PhysicalQuantityType type, PhysicalQuantitiesSystem system)
      {
         return _systemMeasures[system][type];
      }

      /// <summary>
      /// Same shape as Get() but built from a preset, so it shows a system's units without making
      /// them current.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public IPhysicalQuantityTypeRelation[] Get(PhysicalQuantitiesSystem system)
      {
         List<PhysicalQuantityTypeRelation> list = new List<PhysicalQuantityTypeRelation>();
         Dictionary<PhysicalQuantityType, string> value;
         // TryGetValue leaves value null when the system has no preset, and the next test turns
         // that into a localized NotImplementedException formatted with the system.
         _systemMeasures.TryGetValue(system, out value);
         if (value == null)
            throw new NotImplementedException(string.Format(LocalizedStrings.GetString(13934), system));
         foreach (KeyValuePair<PhysicalQuantityType, string> item in value)
            list.Add(new PhysicalQuantityTypeRelation(item.Value, item.Key));
         return list.ToArray();
      }

      /// <summary>
      /// Replaces the whole selection with a preset. For example, Set(IMPERIAL) makes LENGTH
      /// "inch", TEMPERATURE "°F" and ALTITUDE "ft". Every preset symbol passes the check in _set,
      /// so the switch cannot fail partway.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Set(PhysicalQuantitiesSystem system)
      {
         Dictionary<PhysicalQuantityType, string> value;
         _systemMeasures.TryGetValue(system, out value);
         if (value == null)
            throw new NotImplementedException(string.Format(LocalizedStrings.GetString(13934), system));
         // Going through Set(relations) raises one event for the whole switch rather than one
         // event per quantity type.
         Set(_ConvertToPhysicalQuantityTypeArray(value));
      }

      /// <summary>
      /// Changes one type's unit and raises the event each time a unit is stored, even if it equals
      /// the current one. A null or empty measure returns quietly, and a unit not valid for the
      /// type, such as ("psi", LENGTH), throws.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Set(string measure, PhysicalQuantityType type)
      {
         _set(measure, type);
      }

      /// <summary>
      /// Applies a batch of unit choices and reports them as a single change.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Set(IPhysicalQuantityTypeRelation[] relations)
      {
         // The snapshot is taken before any entry is applied, so the event's previous state is the
         // state before the whole batch.
         IPhysicalQuantityTypeRelation[] previousRelations = Get();
         // A null or empty batch changes nothing and raises no event.
         if (relations == null || relations.Length.Equals(0))
            return;
         // Entries are stored without their own events. A later entry for the same type overrides
         // an earlier one, and entries with a null or empty Measure are skipped. If an entry fails
         // the check in _set, the exception leaves the earlier entries applied and no event is
         // raised.
         foreach (IPhysicalQuantityTypeRelation v in relations)
            _set(v.Measure, v.Type, false);
         // One event after the whole batch, raised even when every stored unit matches what was
         // there before.
         InvokePhysicalQuantitiesRelationsChanged(new PhysicalQuantityEventArgs(previousRelations, Get()));
      }

      /// <summary>
      /// Turns a type-to-symbol dictionary into relation objects, the same way Get() does for the
      /// selection; Set(system) uses it to feed a preset into Set(relations).
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private PhysicalQuantityTypeRelation[] _ConvertToPhysicalQuantityTypeArray(Dictionary<PhysicalQuantityType, string> relation)
      {
         List<PhysicalQuantityTypeRelation> list = new List<PhysicalQuantityTypeRelation>();
         foreach (KeyValuePair<PhysicalQuantityType, string> item in relation)
            list.Add(new PhysicalQuantityTypeRelation(item.Value, item.Key));
         return list.ToArray();
      }

      /// <summary>
      /// Checks one unit choice, stores it, and raises the event unless the caller asks to defer
      /// it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void _set(string measure, PhysicalQuantityType type, bool isCallInvoke = true)
      {
         // The previous state is captured before any check, so the event can report it after the
         // overwrite below.
         IPhysicalQuantityTypeRelation[] relations = Get();
         // A null or empty measure is ignored without an error or an event.
         if (string.IsNullOrEmpty(measure))
            return;
         // A unit is accepted only if some row has it as source with the same type; the row flag
         // is not consulted. So "m" is accepted for LENGTH even though
         // GetPhysicalQuantityTypeMeasures leaves it out, and "Pa" is accepted for ALTITUDE. A
         // mismatch such as ("cfm", LENGTH) throws with the measure and type in the message.
         if (_relations.Count((QuantityConversionInfo el) => el.GetFromUnit().Equals(measure) && el.GetQuantityType().Equals(type)).Equals(0))
            throw new NotImplementedException(string.Format(LocalizedStrings.GetString(14046), measure, type));
         string value;
         _currentMeasures.TryGetValue(type, out value);
         // A type without a stored unit is left alone and no event fires, so the selection never
         // gains new keys.
         if (string.IsNullOrEmpty(value))
            return;
         _currentMeasures[type] = measure;
         // Set(relations) passes false so it can raise one combined event once all its entries are
         // stored.
         if (isCallInvoke)
            InvokePhysicalQuantitiesRelationsChanged(new PhysicalQuantityEventArgs(relations, Get()));
      }
   }
}
