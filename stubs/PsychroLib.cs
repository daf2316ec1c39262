// Stand-in for the outside library PsychroLib (not served by any package registry): only the
// members this tree calls, computed from the standard psychrometric formulas (ASHRAE Fundamentals).
// SI only: temperature in °C, pressure in Pa, altitude in m, relative humidity as a fraction 0..1,
// humidity ratio in kg water per kg dry air, density in kg moist air per m³.
using System;

namespace PsychroLib
{
   internal enum UnitSystem
   {
      SI
   }

   internal class Psychrometrics
   {
      // Gas constant of dry air, J/(kg·K).
      private const double DryAirGasConstant = 287.042;

      // Ratio of the molar masses of water vapour and dry air.
      private const double MolarMassRatio = 0.621945;

      private const double StandardGravity = 9.80665;

      // Standard atmosphere temperature lapse rate, K/m.
      private const double LapseRate = 0.0065;

      public Psychrometrics(UnitSystem unitSystem)
      {
         if (unitSystem != UnitSystem.SI)
            throw new ArgumentOutOfRangeException(nameof(unitSystem), "Only SI units are available.");
      }

      /// <summary>
      /// Pressure of the standard atmosphere at the given altitude, in Pa.
      /// </summary>
      public double GetStandardAtmPressure(double altitude)
      {
         return 101325.0 * Math.Pow(1.0 - 2.25577e-5 * altitude, 5.2559);
      }

      /// <summary>
      /// Pressure at a station at the given altitude, from the pressure reduced to sea level, in Pa.
      /// The hypsometric equation over an air column whose mean temperature is the station
      /// temperature warmed by half the standard lapse over the column height.
      /// </summary>
      public double GetStationPressure(double seaLevelPressure, double altitude, double dryBulbTemperature)
      {
         double columnTemperature = dryBulbTemperature + 273.15 + LapseRate * altitude / 2.0;
         double scaleHeight = DryAirGasConstant * columnTemperature / StandardGravity;
         return seaLevelPressure * Math.Exp(-altitude / scaleHeight);
      }

      /// <summary>
      /// Humidity ratio in kg water per kg dry air from the dry-bulb temperature (°C), the relative
      /// humidity (fraction 0..1) and the pressure (Pa).
      /// </summary>
      public double GetHumRatioFromRelHum(double dryBulbTemperature, double relativeHumidity, double pressure)
      {
         double vapourPressure = relativeHumidity * GetSaturationVapourPressure(dryBulbTemperature);
         if (vapourPressure >= pressure)
            throw new ArgumentOutOfRangeException(nameof(pressure), "The vapour pressure reaches the total pressure.");
         return MolarMassRatio * vapourPressure / (pressure - vapourPressure);
      }

      /// <summary>
      /// Density of moist air in kg per m³ from the dry-bulb temperature (°C), the humidity ratio
      /// (kg/kg) and the pressure (Pa): the mass 1 + W over the volume of 1 kg of dry air.
      /// </summary>
      public double GetMoistAirDensity(double dryBulbTemperature, double humidityRatio, double pressure)
      {
         if (humidityRatio < 0.0)
            throw new ArgumentOutOfRangeException(nameof(humidityRatio), "Humidity ratio cannot be negative.");
         double specificVolume = DryAirGasConstant * (dryBulbTemperature + 273.15) * (1.0 + humidityRatio / MolarMassRatio) / pressure;
         return (1.0 + humidityRatio) / specificVolume;
      }

      /// <summary>
      /// Relative humidity (fraction; above 1 when the air holds more water than saturation allows)
      /// from the dry-bulb temperature (°C), the humidity ratio (kg/kg) and the pressure (Pa).
      /// </summary>
      public double GetRelHumFromHumRatio(double dryBulbTemperature, double humidityRatio, double pressure)
      {
         return GetVapourPressureFromHumRatio(humidityRatio, pressure) / GetSaturationVapourPressure(dryBulbTemperature);
      }

      /// <summary>
      /// Dew-point temperature in °C from the dry-bulb temperature (°C), the humidity ratio (kg/kg)
      /// and the pressure (Pa): the temperature whose saturation vapour pressure equals the vapour
      /// pressure of the air, found by bisection.
      /// </summary>
      public double GetTDewPointFromHumRatio(double dryBulbTemperature, double humidityRatio, double pressure)
      {
         double vapourPressure = GetVapourPressureFromHumRatio(humidityRatio, pressure);
         double low = -100.0;
         double high = 200.0;
         if (vapourPressure < GetSaturationVapourPressure(low) || vapourPressure > GetSaturationVapourPressure(high))
            throw new ArgumentOutOfRangeException(nameof(humidityRatio), "The dew point lies outside -100 to 200 °C.");
         while (high - low > 1e-6)
         {
            double middle = (low + high) / 2.0;
            if (GetSaturationVapourPressure(middle) < vapourPressure)
               low = middle;
            else
               high = middle;
         }
         return (low + high) / 2.0;
      }

      /// <summary>
      /// Thermodynamic wet-bulb temperature in °C from the dry-bulb temperature (°C), the relative
      /// humidity (fraction 0..1) and the pressure (Pa). Found by bisection between the dew point and
      /// the dry bulb on the psychrometric equation (ASHRAE Fundamentals, over water from 0 °C up and
      /// over ice below).
      /// </summary>
      public double GetTWetBulbFromRelHum(double dryBulbTemperature, double relativeHumidity, double pressure)
      {
         double humidityRatio = GetHumRatioFromRelHum(dryBulbTemperature, relativeHumidity, pressure);
         double low = GetTDewPointFromHumRatio(dryBulbTemperature, humidityRatio, pressure);
         double high = dryBulbTemperature;
         while (high - low > 1e-6)
         {
            double middle = (low + high) / 2.0;
            double saturatedHumidityRatio = MolarMassRatio * GetSaturationVapourPressure(middle) / (pressure - GetSaturationVapourPressure(middle));
            double wetBulbHumidityRatio;
            if (middle >= 0.0)
               wetBulbHumidityRatio = ((2501.0 - 2.326 * middle) * saturatedHumidityRatio - 1.006 * (dryBulbTemperature - middle))
                  / (2501.0 + 1.86 * dryBulbTemperature - 4.186 * middle);
            else
               wetBulbHumidityRatio = ((2830.0 - 0.24 * middle) * saturatedHumidityRatio - 1.006 * (dryBulbTemperature - middle))
                  / (2830.0 + 1.86 * dryBulbTemperature - 2.1 * middle);
            if (wetBulbHumidityRatio < humidityRatio)
               low = middle;
            else
               high = middle;
         }
         return (low + high) / 2.0;
      }

      /// <summary>
      /// Specific enthalpy of moist air in J per kg of dry air from the dry-bulb temperature (°C) and
      /// the humidity ratio (kg/kg), taken as 0 for dry air at 0 °C.
      /// </summary>
      public double GetMoistAirEnthalpy(double dryBulbTemperature, double humidityRatio)
      {
         if (humidityRatio < 0.0)
            throw new ArgumentOutOfRangeException(nameof(humidityRatio), "Humidity ratio cannot be negative.");
         return 1006.0 * dryBulbTemperature + humidityRatio * (2501000.0 + 1860.0 * dryBulbTemperature);
      }

      /// <summary>
      /// Partial pressure of water vapour in Pa from the humidity ratio (kg/kg) and the pressure (Pa).
      /// </summary>
      private static double GetVapourPressureFromHumRatio(double humidityRatio, double pressure)
      {
         if (humidityRatio < 0.0)
            throw new ArgumentOutOfRangeException(nameof(humidityRatio), "Humidity ratio cannot be negative.");
         return pressure * humidityRatio / (MolarMassRatio + humidityRatio);
      }

      /// <summary>
      /// Saturation vapour pressure in Pa (Hyland–Wexler): over ice below 0 °C, over liquid water
      /// from 0 °C up. Valid from -100 °C to 200 °C.
      /// </summary>
      private static double GetSaturationVapourPressure(double dryBulbTemperature)
      {
         if (dryBulbTemperature < -100.0 || dryBulbTemperature > 200.0)
            throw new ArgumentOutOfRangeException(nameof(dryBulbTemperature), "Temperature must be between -100 and 200 °C.");
         double t = dryBulbTemperature + 273.15;
         double logPressure;
         if (dryBulbTemperature < 0.0)
         {
            logPressure = -5.6745359e3 / t + 6.3925247 - 9.6778430e-3 * t + 6.2215701e-7 * t * t
               + 2.0747825e-9 * t * t * t - 9.4840240e-13 * t * t * t * t + 4.1635019 * Math.Log(t);
         }
         else
         {
            logPressure = -5.8002206e3 / t + 1.3914993 - 4.8640239e-2 * t + 4.1764768e-5 * t * t
               - 1.4452093e-8 * t * t * t + 6.5459673 * Math.Log(t);
         }
         return Math.Exp(logPressure);
      }
   }
}
