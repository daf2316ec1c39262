/*
 * Works out the state of two air streams crossing a wheel, one supply and one exhaust, from their
 * inlet temperatures, relative humidities, airflows and barometric pressure. It then writes
 * temperatures, water contents, enthalpies, efficiencies, condensation and heat-recovery figures
 * back onto the result. CalculateResults does this in one pass: inlet psychrometrics for each
 * stream, then leaving states from the temperature and humidity efficiencies stored on the result,
 * then the result writes. The order of those writes matters because some later values are read
 * back from the result. The static members below cast untyped objects to the result, input,
 * configuration, wheel, profile and registry types and expose single fields or lookups.
 */
namespace DorviRixCalculation
{
    #region Using Directives

    using System;

    using SOLDELIN.Abstracts;
    using SOLDELIN.Entities.Internal;
    using SOLDELIN.Entities.Public.Input;
    using SOLDELIN.Enums;

    using WheelProfileCollections;
    using WheelProfiles;

    #endregion

    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Result is read as input data as well, so inlet temperatures and humidities come from it;
        /// it is passed by reference because the airflow helpers below take it by ref.
        /// </summary>
        private void CalculateResults(ref DorviRixResultData result)
        {
            DorviRixInputData input = result;
            DorviRixMeasurements.RheologyReading supplyAirflow;
            DorviRixMeasurements.RheologyReading exhaustAirflow;
            // Fills both airflow readings; their standard airflows are written back to input
            // before the flow ratio is formed.
            GetAirflowData(ref result, out supplyAirflow, out exhaustAirflow);

            WriteSupplyAirflow(input, ReadStandardAirflow(supplyAirflow));
            WriteExhaustAirflow(input, ReadStandardAirflow(exhaustAirflow));

            // Supply over exhaust volume flow, e.g. 1200 over 1000 gives 1.2; it scales the
            // exhaust temperature change and the enthalpy balance further down. A zero exhaust
            // airflow makes it infinite or NaN.
            double airflowRatio = ReadSupplyAirflow(input) / ReadExhaustAirflow(input);

            // Supply air entering the wheel
            double supplyTemperatureKelvin = 273.15 + ReadSupplyTemperature(input);
            double supplySaturationPressure;
            // At exactly zero the second correlation is used. Both give saturation pressure as a
            // multiple of barometric pressure, so it shares that pressure's units.
            if (ReadSupplyTemperature(input) > 0d)
            {
                supplySaturationPressure = result.BarometricPressure * Math.Pow(10d, 20.82648355 - 2948.997118 / supplyTemperatureKelvin - 5.02808 * Math.Log10(supplyTemperatureKelvin) - 29811.33781 * Math.Pow(10d, -supplyTemperatureKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / supplyTemperatureKelvin));
            }
            else
            {
                supplySaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, -0.935424358 - 2484.919038 / supplyTemperatureKelvin + 3.56654 * Math.Log10(supplyTemperatureKelvin) - supplyTemperatureKelvin / 311.5359305);
            }

            // Partial vapour pressure is RH × ps / 100, so RH is a percentage, and W = 0.62198 ×
            // pv / (p − pv); e.g. pv 1000 at p 101325 gives about 0.0062.
            double supplyHumidityRatio = 0.62198 * (ReadSupplyRelativeHumidity(input) * supplySaturationPressure / 100d / (result.BarometricPressure - ReadSupplyRelativeHumidity(input) * supplySaturationPressure / 100d));
            // Enthalpy per unit of dry air: a temperature term plus the humidity ratio times a
            // vapour term; every enthalpy below uses this same form.
            double supplyEnthalpy = 1.006 * ReadSupplyTemperature(input) + supplyHumidityRatio * (2501d + 1.8 * input.S_Temperature);
            // Ideal-gas mass flow of the stream, with the density lowered by its humidity ratio;
            // used later for condensation and heat recovery.
            double supplyMassFlow = supplyAirflow.ActualAirflow * result.BarometricPressure / (287.055 * supplyTemperatureKelvin * (1d + 1.6078 * supplyHumidityRatio));

            // Exhaust air entering the wheel
            double exhaustTemperatureKelvin = 273.15 + ReadExhaustTemperature(input);
            double exhaustSaturationPressure;
            if (ReadExhaustTemperature(input) > 0d)
            {
                exhaustSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / exhaustTemperatureKelvin - 5.02808 * Math.Log10(exhaustTemperatureKelvin) - 29811.33781 * Math.Pow(10d, -exhaustTemperatureKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / exhaustTemperatureKelvin));
            }
            else
            {
                exhaustSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, -0.935424358 - 2484.919038 / exhaustTemperatureKelvin + 3.56654 * Math.Log10(exhaustTemperatureKelvin) - exhaustTemperatureKelvin / 311.5359305);
            }

            // Kept separately because the dew point below needs the vapour pressure itself.
            double exhaustVapourPressure = exhaustSaturationPressure * ReadExhaustRelativeHumidity(input) / 100d;
            double exhaustHumidityRatio = 0.62198 * (input.E_RelativeHumidity * exhaustSaturationPressure / 100d / (ReadBarometricPressure(result) - ReadExhaustRelativeHumidity(input) * exhaustSaturationPressure / 100d));

            double exhaustDewPoint;
            // The dew point correlation is chosen by the sign of the exhaust temperature, not by
            // the vapour pressure. At 0% humidity the vapour pressure is zero: the first branch
            // then gives 37.58 − 273.15 = −235.57, the second gives NaN, and a NaN dew point makes
            // both later dew-point tests false.
            if (ReadExhaustTemperature(input) > 0d)
            {
                exhaustDewPoint = 37.58 - 4042.9 / (Math.Log(exhaustVapourPressure) - 23.5771) - 273.15;
            }
            else
            {
                exhaustDewPoint = 6.09 + 12.608 * Math.Log(exhaustVapourPressure / 1000d) + 0.4959 * Math.Pow(Math.Log(exhaustVapourPressure / 1000d), 2d);
            }

            double exhaustEnthalpy = 1.006 * ReadExhaustTemperature(input) + exhaustHumidityRatio * (2501d + 1.8 * ReadExhaustTemperature(input));
            double exhaustMassFlow = ReadActualAirflow(exhaustAirflow) * ReadBarometricPressure(result) / (287.055 * exhaustTemperatureKelvin * (1d + 1.6078 * exhaustHumidityRatio));

            ApplyAirflows(ref result, supplyAirflow, exhaustAirflow);
            ApplyAirflowValues(ref result, supplyAirflow, exhaustAirflow);

            // Supply air leaving the wheel
            double temperatureEfficiency = ReadSupplyTemperatureEfficiency(result);
            // E.g. efficiency 75 with supply −10 and exhaust 20 gives 0.75 × 30 − 10 = 12.5.
            double supplyLeavingTemperature = temperatureEfficiency / 100d * (ReadExhaustTemperature(input) - ReadSupplyTemperature(input)) + ReadSupplyTemperature(input);
            double supplyLeavingTemperatureKelvin = supplyLeavingTemperature + 273.15;

            double supplyLeavingSaturationPressure;
            if (supplyLeavingTemperature > 0d)
            {
                supplyLeavingSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / supplyLeavingTemperatureKelvin - 5.02808 * Math.Log10(supplyLeavingTemperatureKelvin) - 29811.33781 * Math.Pow(10d, -supplyLeavingTemperatureKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / supplyLeavingTemperatureKelvin));
            }
            else
            {
                supplyLeavingSaturationPressure = result.BarometricPressure * Math.Pow(10d, -0.935424358 - 2484.919038 / supplyLeavingTemperatureKelvin + 3.56654 * Math.Log10(supplyLeavingTemperatureKelvin) - supplyLeavingTemperatureKelvin / 311.5359305);
            }

            // Saturation humidity ratio at the leaving temperature, the ceiling against which the
            // leaving humidity is tested below.
            double supplyLeavingSaturationRatio = 0.62198 * supplyLeavingSaturationPressure / (ReadBarometricPressure(result) - supplyLeavingSaturationPressure);

            // Runs before the read on the next line, so the humidity efficiency used here is
            // whatever this update leaves on result.
            UpdateSupplyHumidityEfficiency(ref result);

            double humidityEfficiency = ReadSupplyHumidityEfficiency(result);
            double supplyLeavingSaturationEnthalpy = 1.006 * supplyLeavingTemperature + supplyLeavingSaturationRatio * (2501d + 1.8 * supplyLeavingTemperature);

            // Throws InvalidCastException if the input configuration is not an
            // IEldaRiaInputConfiguration.
            IEldaRiaInputWheelConfiguration wheel = ((IEldaRiaInputConfiguration)GetInputConfiguration(input)).Wheel;

            double supplyLeavingHumidityRatio;
            // For condensation, epoxy and hygienic surfaces no moisture moves while the supply
            // inlet stays above the exhaust dew point; otherwise the humidity efficiency applies
            // as for any surface.
            if ((wheel.WheelSurfaceType == DorviRixWheelSurfaceType.CONDENSATION
                    || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.EPOXY
                    || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.HYGIENIC)
                && input.S_Temperature > exhaustDewPoint)
            {
                supplyLeavingHumidityRatio = supplyHumidityRatio;
            }
            else
            {
                // E.g. efficiency 60 with supply 0.002 and exhaust 0.008 gives 0.6 × 0.006 + 0.002
                // = 0.0056.
                supplyLeavingHumidityRatio = humidityEfficiency / 100d * (exhaustHumidityRatio - supplyHumidityRatio) + supplyHumidityRatio;
            }

            double supplyLeavingEnthalpy;
            // At or under saturation the plain formula applies. Above saturation and above zero
            // the excess counts as liquid; at or below zero it counts as ice, which lowers the
            // enthalpy, e.g. excess 0.001 at −5 adds 0.001 × (−10.25 − 333) ≈ −0.343.
            if (supplyLeavingHumidityRatio <= supplyLeavingSaturationRatio)
            {
                supplyLeavingEnthalpy = 1.006 * supplyLeavingTemperature + supplyLeavingHumidityRatio * (2501d + 1.8 * supplyLeavingTemperature);
            }
            else if (supplyLeavingHumidityRatio > supplyLeavingSaturationRatio && supplyLeavingTemperature > 0d)
            {
                // Surplus moisture as liquid water
                supplyLeavingEnthalpy = supplyLeavingSaturationEnthalpy + (supplyLeavingHumidityRatio - supplyLeavingSaturationRatio) * 4.19 * supplyLeavingTemperature;
            }
            else
            {
                // Surplus moisture as ice
                supplyLeavingEnthalpy = supplyLeavingSaturationEnthalpy + (supplyLeavingHumidityRatio - supplyLeavingSaturationRatio) * (2.05 * supplyLeavingTemperature - 333d);
            }

            double supplyLeavingEnthalpyCorrected;
            // In practice only the liquid case gets here, because unsaturated air sits at or below
            // the saturated enthalpy and the ice term is negative. So the cubic replaces the
            // enthalpy of supersaturated air above zero; at 10 it gives 0.7 + 3.06 + 16.127 +
            // 7.945 = 27.832.
            if (supplyLeavingEnthalpy > supplyLeavingSaturationEnthalpy)
            {
                supplyLeavingEnthalpyCorrected = 0.0007 * Math.Pow(supplyLeavingTemperature, 3d) + 0.0306 * Math.Pow(supplyLeavingTemperature, 2d) + 1.6127 * supplyLeavingTemperature + 7.945;
            }
            else
            {
                supplyLeavingEnthalpyCorrected = supplyLeavingEnthalpy;
            }

            double supplyLeavingWaterContent;
            // The water content stored on the result is capped at saturation, while the humidity
            // ratio itself stays uncapped.
            if (supplyLeavingHumidityRatio > supplyLeavingSaturationRatio)
            {
                supplyLeavingWaterContent = supplyLeavingSaturationRatio;
            }
            else
            {
                supplyLeavingWaterContent = supplyLeavingHumidityRatio;
            }

            double supplyLeavingRelativeHumidity;
            // Relative humidity is back-solved from the humidity ratio; at or above saturation,
            // exact equality included, it is reported as 99.
            if (supplyLeavingHumidityRatio < supplyLeavingSaturationRatio)
            {
                supplyLeavingRelativeHumidity = 100d * supplyLeavingHumidityRatio * ReadBarometricPressure(result) / (supplyLeavingHumidityRatio + 0.62198) / supplyLeavingSaturationPressure;
            }
            else
            {
                supplyLeavingRelativeHumidity = 99d;
            }

            // Exhaust air leaving the wheel
            double exhaustLeavingTemperature = airflowRatio * temperatureEfficiency / 100d * (ReadSupplyTemperature(input) - ReadExhaustTemperature(input)) + ReadExhaustTemperature(input);
            // The exhaust change is the supply change scaled by the airflow ratio: ratio 1.2,
            // efficiency 75, supply −10 and exhaust 20 give 1.2 × 0.75 × (−30) + 20 = −7.
            double exhaustLeavingTemperatureKelvin = exhaustLeavingTemperature + 273.15;

            double exhaustLeavingSaturationPressure;
            if (exhaustLeavingTemperature > 0d)
            {
                exhaustLeavingSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / exhaustLeavingTemperatureKelvin - 5.02808 * Math.Log10(exhaustLeavingTemperatureKelvin) - 29811.33781 * Math.Pow(10d, -exhaustLeavingTemperatureKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / exhaustLeavingTemperatureKelvin));
            }
            else
            {
                exhaustLeavingSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, -0.935424358 - 2484.919038 / exhaustLeavingTemperatureKelvin + 3.56654 * Math.Log10(exhaustLeavingTemperatureKelvin) - exhaustLeavingTemperatureKelvin / 311.5359305);
            }

            double exhaustLeavingSaturationRatio = 0.62198 * exhaustLeavingSaturationPressure / (ReadBarometricPressure(result) - exhaustLeavingSaturationPressure);

            double exhaustLeavingHumidityRatio;
            // Same surface and dew-point rule as the supply side, reading the surface type through
            // GetWheelSurfaceType.
            if ((GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.CONDENSATION
                    || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.EPOXY
                    || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.HYGIENIC)
                && ReadSupplyTemperature(input) > exhaustDewPoint)
            {
                exhaustLeavingHumidityRatio = exhaustHumidityRatio;
            }
            else
            {
                // Mirror of the supply interpolation, moving the exhaust ratio toward the supply
                // inlet ratio.
                exhaustLeavingHumidityRatio = humidityEfficiency / 100d * (supplyHumidityRatio - exhaustHumidityRatio) + exhaustHumidityRatio;
            }

            // Energy balance: the supply's enthalpy rise, taken from the corrected value and
            // scaled by the airflow ratio, is removed from the exhaust; e.g. exhaust 40, rise 20
            // and ratio 1.2 give 16.
            double exhaustLeavingEnthalpy = exhaustEnthalpy - airflowRatio * (supplyLeavingEnthalpyCorrected - supplyEnthalpy);

            double exhaustLeavingRelativeHumidity;
            if (exhaustLeavingHumidityRatio < exhaustLeavingSaturationRatio)
            {
                exhaustLeavingRelativeHumidity = 100d * exhaustLeavingHumidityRatio * result.BarometricPressure / (exhaustLeavingHumidityRatio + 0.62198) / exhaustLeavingSaturationPressure;
            }
            else
            {
                exhaustLeavingRelativeHumidity = 99d;
            }

            double exhaustLeavingWaterContent;
            if (exhaustLeavingHumidityRatio > exhaustLeavingSaturationRatio)
            {
                exhaustLeavingWaterContent = exhaustLeavingSaturationRatio;
            }
            else
            {
                exhaustLeavingWaterContent = exhaustLeavingHumidityRatio;
            }

            // The leaving temperature moves by ratio × efficiency of the inlet difference, so this
            // equals the airflow ratio times the supply efficiency, e.g. 1.2 × 75 = 90. Equal
            // inlet temperatures give 0/0, which is NaN. It is stored after scaling by a factor
            // read through the license handle.
            double exhaustTemperatureEfficiency = 100d * (exhaustLeavingTemperature - ReadExhaustTemperature(input)) / (ReadSupplyTemperature(input) - ReadExhaustTemperature(input));

            // Results
            WriteExhaustTemperatureEfficiency(result, exhaustTemperatureEfficiency * ReadExhaustEfficiencyFactor(GetLicenseHandle()));
            // Recomputes the supply leaving temperature from the efficiency stored on result
            // rather than reusing the local value.
            SetSupplyAirTemperature(result, (input.E_Temperature - input.S_Temperature) * (result.S_TemperatureEfficiency / 100d) + ReadSupplyTemperature(input));
            // Must follow the exhaust efficiency write, since it reads that stored, factor-scaled
            // efficiency back.
            WriteExhaustAeTemperature(result, ReadExhaustTemperature(input) - ReadExhaustTemperatureEfficiency(result) / 100d * (ReadExhaustTemperature(input) - ReadSupplyTemperature(input)));

            result.S_BE_Enthalpy = 1.006 * input.S_Temperature + supplyHumidityRatio * (2501d + 1.8 * ReadSupplyTemperature(input));
            WriteExhaustBeEnthalpy(result, 1.006 * ReadExhaustTemperature(input) + exhaustHumidityRatio * (2501d + 1.8 * ReadExhaustTemperature(input)));
            // Leaving enthalpies use the capped water contents and the stored leaving
            // temperatures. For supersaturated air they therefore give saturated-air values, not
            // the corrected enthalpy used in the efficiencies.
            result.S_AE_Enthalpy = 1.006 * ReadSupplyAeTemperature(result) + supplyLeavingWaterContent * (2501d + 1.8 * ReadSupplyAeTemperature(result));
            SetExtractAirEnthalpy(result, 1.006 * ReadExhaustAeTemperature(result) + exhaustLeavingWaterContent * (2501d + 1.8 * ReadExhaustAeTemperature(result)));

            MapAirflowResults(ref result, supplyAirflow, exhaustAirflow);

            // Only the stored value is clamped at zero; the unclamped local was already used for
            // both leaving humidity ratios.
            result.S_HumidityEfficiency = humidityEfficiency < 0d ? 0d : humidityEfficiency;
            // Uses the capped water content; equal inlet humidity ratios make the denominator
            // zero.
            SetHumidityEfficiency(result, 100d * (exhaustLeavingWaterContent - exhaustHumidityRatio) / (supplyHumidityRatio - exhaustHumidityRatio));
            // Both enthalpy efficiencies rest on the corrected supply enthalpy, the exhaust one
            // through the energy balance above.
            SetEnthalpyEfficiency(result, 100d * (supplyLeavingEnthalpyCorrected - supplyEnthalpy) / (exhaustEnthalpy - supplyEnthalpy));
            result.E_EnthalpyEfficiency = 100d * (exhaustLeavingEnthalpy - exhaustEnthalpy) / (supplyEnthalpy - exhaustEnthalpy);

            // A negative pressure drop on either stream is replaced by zero; other values are
            // kept.
            if (ReadSupplyPressureDrop(result) < 0d)
            {
                SetPressureDrop(result, 0d);
            }
            if (ReadExhaustPressureDrop(result) < 0d)
            {
                SetEffectivePressureDrop(result, 0d);
            }

            // Water contents are stored times 1000, e.g. 0.0056 becomes 5.6.
            SetBypassWaterContent(result, supplyHumidityRatio * 1000d);
            result.E_BE_WaterContent = exhaustHumidityRatio * 1000d;
            SetSupplyAirWaterContent(result, supplyLeavingWaterContent * 1000d);
            WriteExhaustAeWaterContent(result, exhaustLeavingWaterContent * 1000d);
            WriteSupplyAeRelativeHumidity(result, supplyLeavingRelativeHumidity);
            WriteExhaustAeRelativeHumidity(result, exhaustLeavingRelativeHumidity);

            // Mass flow times the change in water content, so the sign follows that change;
            // because contents are capped, moisture above saturation is left out.
            WriteSupplyCondensation(result, supplyMassFlow * (supplyLeavingWaterContent - supplyHumidityRatio));
            WriteExhaustCondensation(result, exhaustMassFlow * (exhaustLeavingWaterContent - exhaustHumidityRatio));

            // The sensible part comes from the temperature change alone and the total from the
            // corrected enthalpy change; both are divided by 3600, and latent is their difference.
            result.S_HR_Sensible = supplyMassFlow * (ReadSupplyAeTemperature(result) - ReadSupplyTemperature(input)) / 3600d;
            WriteSupplyHrTotal(result, supplyMassFlow * (supplyLeavingEnthalpyCorrected - supplyEnthalpy) / 3600d);
            WriteSupplyHrLatent(result, ReadSupplyHrTotal(result) - ReadSupplyHrSensible(result));
            // The exhaust sensible, total and latent values are the negatives of the supply ones.
            WriteExhaustHrSensible(result, result.S_HR_Sensible * -1d);
            SetTotalHeatRecovery(result, ReadSupplyHrTotal(result) * -1d);
            WriteExhaustHrLatent(result, GetLatentHeatRecovery(result) * -1d);
        }

        /// <summary>
        /// Like the other static accessors below, it casts the untyped argument; another type
        /// throws InvalidCastException and null throws NullReferenceException.
        /// </summary>
        internal static double GetEnergyEfficiency(object resultData)
        {
            return ((DorviRixResultData)resultData).EnergyEfficiency;
        }

        internal static void SetEnergyEfficiencyClass(object resultData, DorviRixEnergyEfficiencyClass value)
        {
            ((DorviRixResultData)resultData).EnergyEfficiencyClass = value;
        }

        /// <summary>
        /// Reports whether the static cachedInstance field is unset.
        /// </summary>
        internal static bool IsInstanceNull()
        {
            return cachedInstance == null;
        }

        /// <summary>
        /// Returns null when cachedInstance is unset; a non-null object of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static DorviRixCalculator GetInstance()
        {
            return (DorviRixCalculator)cachedInstance;
        }

        internal static object GetInputConfiguration(object inputData)
        {
            return ((DorviRixInputData)inputData).InputConfiguration;
        }

        /// <summary>
        /// Returns the wheel configuration untyped, for use with GetWheelWaveHeight and
        /// GetWheelSurfaceType.
        /// </summary>
        internal static object GetWheel(object configuration)
        {
            return ((IEldaRiaInputConfiguration)configuration).Wheel;
        }

        internal static DorviRixWheelWaveHeight GetWheelWaveHeight(object wheel)
        {
            return ((IEldaRiaInputWheelConfiguration)wheel).WheelWaveHeight;
        }

        internal static double GetFaceStandardAirflow(object resultData)
        {
            return ((DorviRixResultData)resultData).S_VelocityFaceStandardAirflow;
        }

        internal static void SetPressureDrop(object resultData, double value)
        {
            ((DorviRixResultData)resultData).S_PressureDrop = value;
        }

        /// <summary>
        /// Delegates to the profile's EvaluateCurveSix; EvaluateSecondaryCurve below uses
        /// EvaluateCurveThree instead.
        /// </summary>
        internal static double EvaluateCurve(object profile, double value)
        {
            return ((WheelProfile)profile).EvaluateCurveSix(value);
        }

        /// <summary>
        /// Writes E_PressureDrop; CalculateResults uses it to zero a negative exhaust drop.
        /// </summary>
        internal static void SetEffectivePressureDrop(object resultData, double value)
        {
            ((DorviRixResultData)resultData).E_PressureDrop = value;
        }

        internal static double GetEffectiveFaceAirflow(object resultData)
        {
            return ((DorviRixResultData)resultData).E_VelocityFaceActualAirflow;
        }

        /// <summary>
        /// Looks up a profile in the registry by surface type and wave height and returns it
        /// untyped.
        /// </summary>
        internal static object ResolveWheelParameters(object registry, DorviRixWheelSurfaceType surfaceType, DorviRixWheelWaveHeight waveHeight)
        {
            return ((WheelProfileRegistry)registry).GetProfileBySurfaceAndHeight(surfaceType, waveHeight);
        }

        internal static bool IsEn308Standard(object inputData)
        {
            return ((DorviRixInputData)inputData).IsEN308;
        }

        internal static DorviRixSeason GetSeason(object inputData)
        {
            return ((DorviRixInputData)inputData).Season;
        }

        internal static double EvaluateSecondaryCurve(object profile, double value)
        {
            return ((WheelProfile)profile).EvaluateCurveThree(value);
        }

        /// <summary>
        /// Also backs the surface-type tests in CalculateResults.
        /// </summary>
        internal static DorviRixWheelSurfaceType GetWheelSurfaceType(object wheel)
        {
            return ((IEldaRiaInputWheelConfiguration)wheel).WheelSurfaceType;
        }
    }
}
