/*
 * Computes a summer psychrometric balance for a heat-recovery wheel and writes the results into
 * the result record passed by reference. It derives the inlet air states from the input
 * temperatures, relative humidities and barometric pressure. From those and the temperature and
 * humidity efficiencies stored on the result, it derives the leaving states of both streams. It
 * then writes the temperatures, enthalpies, water contents, efficiencies, condensation and
 * recovery rates back to that record. The helper calls that update airflows and humidity
 * efficiency are placed between these steps, so the order of the calculation matters. Two small
 * accessors convert fixed SI pressure values into the provider's units.
 */
namespace DorviRixCalculation
{

	using System;
	using SOLDELIN.Abstracts;
	using SOLDELIN.Enums;
	using SOLDELIN.Entities.Internal;
	using SOLDELIN.Entities.Public.Input;
	using FENLANIX.Component.PhysicalQuantities.Abstract;
	using FENLANIX.Component.PhysicalQuantities.Entities;
	using FENLANIX.Component.PhysicalQuantities.Enums;

	internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
	{
		/// <summary>
		/// Converts the fixed value 108257 from the SI unit of quantity type 4 into the unit the
		/// provider's one-argument Get returns for that type.
		/// </summary>
		public PhysicalQuantity GetStandardPressure2()
		{
			IPhysicalQuantitiesProvider provider = PhysicalQuantitiesProvider;
			return ((IPhysicalQuantityFactory)provider).ConvertToPhysicalQuantity(provider.Get((PhysicalQuantityType)4, PhysicalQuantitiesSystem.SI), provider.Get((PhysicalQuantityType)4), 108257d, (PhysicalQuantityType)4);
		}

		/// <summary>
		/// Same conversion as GetStandardPressure2, applied to the fixed value 36930.
		/// </summary>
		public PhysicalQuantity GetReferenceQuantity()
		{
			IPhysicalQuantitiesProvider provider = PhysicalQuantitiesProvider;
			return ((IPhysicalQuantityFactory)provider).ConvertToPhysicalQuantity(provider.Get((PhysicalQuantityType)4, PhysicalQuantitiesSystem.SI), provider.Get((PhysicalQuantityType)4), 36930d, (PhysicalQuantityType)4);
		}

		private void CalculatePsychrometrics(ref DorviRixResultData result)
		{
			DorviRixInputData input = result;
			DorviRixMeasurements.RheologyReading supplyAirflow;
			DorviRixMeasurements.RheologyReading exhaustAirflow;
			GetAirflowData(ref result, out supplyAirflow, out exhaustAirflow);
			// Ratio of supply to exhaust flow, which scales the exhaust-side temperature change
			// later. For example, 2000 over 1000 gives 2. A zero exhaust airflow makes this
			// infinite or NaN, and that value spreads to every exhaust result.
			double airflowRatio = ReadSupplyAirflow(input) / ReadExhaustAirflow(input);

			// Supply air entering the wheel
			double supplyKelvin = 273.15 + ReadSupplyTemperature(input);
			double supplySaturationPressure;
			// The sign of the temperature picks one of two exponential correlations, and exactly
			// zero takes the second. The same split is repeated for every saturation pressure
			// below.
			if (input.S_Temperature > 0d)
			{
				supplySaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / supplyKelvin - 5.02808 * Math.Log10(supplyKelvin) - 29811.33781 * Math.Pow(10d, -supplyKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / supplyKelvin));
			}
			else
			{
				supplySaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, -0.935424358 - 2484.919038 / supplyKelvin + 3.56654 * Math.Log10(supplyKelvin) - supplyKelvin / 311.5359305);
			}
			// Humidity ratio 0.62198·pv/(p−pv), with pv = RH·psat/100. For example, pv 2000 and p
			// 100000 give about 0.01269.
			double supplyHumidityRatio = 0.62198 * (ReadSupplyRelativeHumidity(input) * supplySaturationPressure / 100d / (result.BarometricPressure - ReadSupplyRelativeHumidity(input) * supplySaturationPressure / 100d));
			double supplyVaporPressure = supplySaturationPressure * input.S_RelativeHumidity / 100d;
			double supplyDewPoint;
			if (ReadSupplyTemperature(input) > 0d)
			{
				// The two dew-point correlations are chosen by the sign of the supply temperature.
				// The second one works on vapour pressure divided by 1000.
				supplyDewPoint = 37.58 - 4042.9 / (Math.Log(supplyVaporPressure) - 23.5771) - 273.15;
			}
			else
			{
				supplyDewPoint = 6.09 + 12.608 * Math.Log(supplyVaporPressure / 1000d) + 0.4959 * Math.Pow(Math.Log(supplyVaporPressure / 1000d), 2d);
			}
			double supplyEnthalpy = 1.006 * ReadSupplyTemperature(input) + supplyHumidityRatio * (2501d + 1.8 * input.S_Temperature);
			// Ideal-gas mass flow of moist air, V·p / (287.055·T·(1+1.6078·W)), where 1.6078 is
			// 1/0.62198.
			double supplyMassFlow = ReadActualAirflow(supplyAirflow) * ReadBarometricPressure(result) / (287.055 * supplyKelvin * (1d + 1.6078 * supplyHumidityRatio));

			// Exhaust air entering the wheel
			double exhaustKelvin = 273.15 + ReadExhaustTemperature(input);
			double exhaustSaturationPressure;
			if (ReadExhaustTemperature(input) > 0d)
			{
				exhaustSaturationPressure = result.BarometricPressure * Math.Pow(10d, 20.82648355 - 2948.997118 / exhaustKelvin - 5.02808 * Math.Log10(exhaustKelvin) - 29811.33781 * Math.Pow(10d, -exhaustKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / exhaustKelvin));
			}
			else
			{
				exhaustSaturationPressure = result.BarometricPressure * Math.Pow(10d, -0.935424358 - 2484.919038 / exhaustKelvin + 3.56654 * Math.Log10(exhaustKelvin) - exhaustKelvin / 311.5359305);
			}
			double exhaustHumidityRatio = 0.62198 * (ReadExhaustRelativeHumidity(input) * exhaustSaturationPressure / 100d / (ReadBarometricPressure(result) - ReadExhaustRelativeHumidity(input) * exhaustSaturationPressure / 100d));
			double exhaustEnthalpy = 1.006 * ReadExhaustTemperature(input) + exhaustHumidityRatio * (2501d + 1.8 * ReadExhaustTemperature(input));
			double exhaustMassFlow = exhaustAirflow.ActualAirflow * result.BarometricPressure / (287.055 * exhaustKelvin * (1d + 1.6078 * exhaustHumidityRatio));

			// Runs after the inlet states are computed and before the temperature efficiency is
			// read back from result.
			ApplyAirflows(ref result, supplyAirflow, exhaustAirflow);
			ApplyAirflowValues(ref result, supplyAirflow, exhaustAirflow);

			// Supply air leaving the wheel
			double temperatureEfficiency = ReadSupplyTemperatureEfficiency(result);
			// Moves the supply air toward the exhaust inlet temperature by the efficiency. For
			// example, 75 % with supply 30 and exhaust 22 gives 0.75·(22−30)+30 = 24.
			double leavingSupplyTemperature = temperatureEfficiency / 100d * (input.E_Temperature - ReadSupplyTemperature(input)) + ReadSupplyTemperature(input);
			double leavingSupplyKelvin = leavingSupplyTemperature + 273.15;
			double leavingSupplySaturationPressure;
			if (leavingSupplyTemperature > 0d)
			{
				leavingSupplySaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / leavingSupplyKelvin - 5.02808 * Math.Log10(leavingSupplyKelvin) - 29811.33781 * Math.Pow(10d, -leavingSupplyKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / leavingSupplyKelvin));
			}
			else
			{
				leavingSupplySaturationPressure = result.BarometricPressure * Math.Pow(10d, -0.935424358 - 2484.919038 / leavingSupplyKelvin + 3.56654 * Math.Log10(leavingSupplyKelvin) - leavingSupplyKelvin / 311.5359305);
			}
			// Humidity ratio of saturated air at the leaving supply temperature. It is the cap
			// used for water content and relative humidity below.
			double leavingSupplySaturationRatio = 0.62198 * leavingSupplySaturationPressure / (ReadBarometricPressure(result) - leavingSupplySaturationPressure);

			// Must precede ReadSupplyHumidityEfficiency so the efficiency read next is the updated
			// one.
			UpdateSupplyHumidityEfficiency(ref result);

			double humidityEfficiency = ReadSupplyHumidityEfficiency(result);
			double leavingSupplySaturationEnthalpy = 1.006 * leavingSupplyTemperature + leavingSupplySaturationRatio * (2501d + 1.8 * leavingSupplyTemperature);

			IEldaRiaInputWheelConfiguration wheel = (IEldaRiaInputWheelConfiguration)GetWheel(GetInputConfiguration(input));
			double leavingSupplyHumidityRatio;
			// For condensation, epoxy or hygienic surfaces, when the supply air is warmer than its
			// own dew point, no moisture is transferred. For other surfaces, the leaving ratio
			// moves toward the exhaust ratio by the humidity efficiency.
			if ((GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.CONDENSATION || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.EPOXY || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.HYGIENIC) && input.S_Temperature > supplyDewPoint)
			{
				leavingSupplyHumidityRatio = supplyHumidityRatio;
			}
			else
			{
				leavingSupplyHumidityRatio = humidityEfficiency / 100d * (exhaustHumidityRatio - supplyHumidityRatio) + supplyHumidityRatio;
			}

			double leavingSupplyEnthalpyEstimate;
			// Unsaturated air uses the moist-air enthalpy form. Supersaturated air adds the excess
			// water as liquid, 4.19·T, above zero and as ice, 2.05·T−333, at or below zero.
			if (leavingSupplyHumidityRatio <= leavingSupplySaturationRatio)
			{
				leavingSupplyEnthalpyEstimate = 1.006 * leavingSupplyTemperature + leavingSupplyHumidityRatio * (2501d + 1.8 * leavingSupplyTemperature);
			}
			else if (leavingSupplyHumidityRatio > leavingSupplySaturationRatio && leavingSupplyTemperature > 0d)
			{
				leavingSupplyEnthalpyEstimate = leavingSupplySaturationEnthalpy + (leavingSupplyHumidityRatio - leavingSupplySaturationRatio) * 4.19 * leavingSupplyTemperature;
			}
			else
			{
				leavingSupplyEnthalpyEstimate = leavingSupplySaturationEnthalpy + (leavingSupplyHumidityRatio - leavingSupplySaturationRatio) * (2.05 * leavingSupplyTemperature - 333d);
			}

			double leavingSupplyEnthalpy;
			// When the estimate exceeds the saturation enthalpy, it is replaced by a cubic in the
			// leaving temperature alone.
			if (leavingSupplyEnthalpyEstimate > leavingSupplySaturationEnthalpy)
			{
				leavingSupplyEnthalpy = 0.0007 * Math.Pow(leavingSupplyTemperature, 3d) + 0.0306 * Math.Pow(leavingSupplyTemperature, 2d) + 1.6127 * leavingSupplyTemperature + 7.945;
			}
			else
			{
				leavingSupplyEnthalpy = leavingSupplyEnthalpyEstimate;
			}

			// Water content is capped at the saturation ratio, and the excess counts as condensed.
			double leavingSupplyWaterContent = leavingSupplyHumidityRatio > leavingSupplySaturationRatio ? leavingSupplySaturationRatio : leavingSupplyHumidityRatio;
			double leavingSupplyRelativeHumidity;
			// Recovers vapour pressure as W·p/(W+0.62198) and divides it by psat. At or above
			// saturation, the relative humidity is fixed at 99.
			if (leavingSupplyHumidityRatio < leavingSupplySaturationRatio)
			{
				leavingSupplyRelativeHumidity = 100d * leavingSupplyHumidityRatio * ReadBarometricPressure(result) / (leavingSupplyHumidityRatio + 0.62198) / leavingSupplySaturationPressure;
			}
			else
			{
				leavingSupplyRelativeHumidity = 99d;
			}

			// Exhaust air leaving the wheel
			double leavingExhaustTemperature = airflowRatio * temperatureEfficiency / 100d * (input.S_Temperature - ReadExhaustTemperature(input)) + ReadExhaustTemperature(input);
			double leavingExhaustKelvin = leavingExhaustTemperature + 273.15;
			double leavingExhaustSaturationPressure;
			if (leavingExhaustTemperature > 0d)
			{
				leavingExhaustSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, 20.82648355 - 2948.997118 / leavingExhaustKelvin - 5.02808 * Math.Log10(leavingExhaustKelvin) - 29811.33781 * Math.Pow(10d, -leavingExhaustKelvin / 32.923061) + 25.21934913 * Math.Pow(10d, -1302.8503 / leavingExhaustKelvin));
			}
			else
			{
				leavingExhaustSaturationPressure = ReadBarometricPressure(result) * Math.Pow(10d, -0.935424358 - 2484.919038 / leavingExhaustKelvin + 3.56654 * Math.Log10(leavingExhaustKelvin) - leavingExhaustKelvin / 311.5359305);
			}
			double leavingExhaustSaturationRatio = 0.62198 * leavingExhaustSaturationPressure / (ReadBarometricPressure(result) - leavingExhaustSaturationPressure);

			double leavingExhaustHumidityRatio;
			// Compares the exhaust inlet temperature with the supply dew point, not an exhaust dew
			// point.
			if ((wheel.WheelSurfaceType == DorviRixWheelSurfaceType.CONDENSATION || GetWheelSurfaceType(wheel) == DorviRixWheelSurfaceType.EPOXY || wheel.WheelSurfaceType == DorviRixWheelSurfaceType.HYGIENIC) && ReadExhaustTemperature(input) > supplyDewPoint)
			{
				leavingExhaustHumidityRatio = exhaustHumidityRatio;
			}
			else
			{
				// Exhaust humidity moves toward the capped leaving supply water content rather
				// than the uncapped ratio.
				leavingExhaustHumidityRatio = humidityEfficiency / 100d * (leavingSupplyWaterContent - exhaustHumidityRatio) + exhaustHumidityRatio;
			}

			// Energy balance: the exhaust loses the supply enthalpy gain times the flow ratio. For
			// example, a gain of 10 at ratio 2 removes 20.
			double leavingExhaustEnthalpy = exhaustEnthalpy - airflowRatio * (leavingSupplyEnthalpy - supplyEnthalpy);

			double leavingExhaustRelativeHumidity;
			if (leavingExhaustHumidityRatio < leavingExhaustSaturationRatio)
			{
				leavingExhaustRelativeHumidity = 100d * leavingExhaustHumidityRatio * result.BarometricPressure / (leavingExhaustHumidityRatio + 0.62198) / leavingExhaustSaturationPressure;
			}
			else
			{
				leavingExhaustRelativeHumidity = 99d;
			}

			double leavingExhaustWaterContent = leavingExhaustHumidityRatio > leavingExhaustSaturationRatio ? leavingExhaustSaturationRatio : leavingExhaustHumidityRatio;

			// Back-calculates the exhaust efficiency from the leaving temperature. In the example
			// above, 100·(28−22)/(30−22) = 75. Equal inlet temperatures make the denominator zero.
			double exhaustTemperatureEfficiency = 100d * (leavingExhaustTemperature - ReadExhaustTemperature(input)) / (input.S_Temperature - ReadExhaustTemperature(input));
			// Stored value is scaled by a factor obtained through the license handle.
			result.E_TemperatureEfficiency = exhaustTemperatureEfficiency * ReadExhaustEfficiencyFactor(GetLicenseHandle());

			// Results
			result.S_AE_Temperature = (ReadExhaustTemperature(input) - ReadSupplyTemperature(input)) * (result.S_TemperatureEfficiency / 100d) + ReadSupplyTemperature(input);
			WriteExhaustAeTemperature(result, input.E_Temperature - ReadExhaustTemperatureEfficiency(result) / 100d * (input.E_Temperature - ReadSupplyTemperature(input)));
			WriteSupplyBeEnthalpy(result, 1.006 * input.S_Temperature + supplyHumidityRatio * (2501d + 1.8 * input.S_Temperature));
			WriteExhaustBeEnthalpy(result, 1.006 * input.E_Temperature + exhaustHumidityRatio * (2501d + 1.8 * ReadExhaustTemperature(input)));
			// Leaving enthalpies use the result temperatures and capped water contents, so they
			// can differ from leavingSupplyEnthalpy, which feeds the efficiencies.
			WriteSupplyAeEnthalpy(result, 1.006 * ReadSupplyAeTemperature(result) + leavingSupplyWaterContent * (2501d + 1.8 * ReadSupplyAeTemperature(result)));
			result.E_AE_Enthalpy = 1.006 * ReadExhaustAeTemperature(result) + leavingExhaustWaterContent * (2501d + 1.8 * result.E_AE_Temperature);

			MapAirflowResults(ref result, supplyAirflow, exhaustAirflow);

			// Each efficiency is the achieved change divided by the inlet-to-inlet difference.
			// Identical inlet states divide by zero.
			result.E_HumidityEfficiency = 100d * (leavingExhaustWaterContent - exhaustHumidityRatio) / (supplyHumidityRatio - exhaustHumidityRatio);
			result.S_EnthalpyEfficiency = 100d * (leavingSupplyEnthalpy - supplyEnthalpy) / (exhaustEnthalpy - supplyEnthalpy);
			WriteExhaustEnthalpyEfficiency(result, 100d * (leavingExhaustEnthalpy - exhaustEnthalpy) / (supplyEnthalpy - exhaustEnthalpy));

			// Humidity ratios are scaled by 1000, so 0.01269 is stored as 12.69.
			result.S_BE_WaterContent = supplyHumidityRatio * 1000d;
			result.E_BE_WaterContent = exhaustHumidityRatio * 1000d;
			result.S_AE_WaterContent = leavingSupplyWaterContent * 1000d;
			WriteExhaustAeWaterContent(result, leavingExhaustWaterContent * 1000d);
			WriteSupplyAeRelativeHumidity(result, leavingSupplyRelativeHumidity);
			WriteExhaustAeRelativeHumidity(result, leavingExhaustRelativeHumidity);

			// Mass flow times the change in capped water content. The value is negative when the
			// stream loses moisture.
			WriteSupplyCondensation(result, supplyMassFlow * (leavingSupplyWaterContent - supplyHumidityRatio));
			WriteExhaustCondensation(result, exhaustMassFlow * (leavingExhaustWaterContent - exhaustHumidityRatio));

			// Sensible uses the temperature rise and total uses the enthalpy rise, both divided by
			// 3600. Latent is their difference, so all three share one scale.
			WriteSupplyHrSensible(result, supplyMassFlow * (ReadSupplyAeTemperature(result) - ReadSupplyTemperature(input)) / 3600d);
			WriteSupplyHrTotal(result, supplyMassFlow * (leavingSupplyEnthalpy - supplyEnthalpy) / 3600d);
			WriteSupplyHrLatent(result, ReadSupplyHrTotal(result) - ReadSupplyHrSensible(result));
			// Exhaust recoveries mirror the supply values with the opposite sign.
			WriteExhaustHrSensible(result, result.S_HR_Sensible * -1d);
			result.E_HR_Total = ReadSupplyHrTotal(result) * -1d;
			WriteExhaustHrLatent(result, result.S_HR_Latent * -1d);
		}
	}
}
