/*
 * Gathers the calculator's settings for motor drives and wheel widths, computes a heat-recovery
 * efficiency and maps it to an efficiency class, and exposes four events with their raise methods.
 * The efficiency path clones the result's inputs, sets fixed test temperatures, humidities and
 * airflows, runs the full calculation again, and derives a percentage from the recovered heat and
 * fan power. SetEnergyEfficiencyAndClass writes that percentage first and then reads it back to
 * choose the class, so the two calls must stay in that order. The event accessors change their
 * handler fields with a compare-exchange loop, and each raise method reads its field once before
 * invoking it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using Annotations;

namespace DorviRixCalculation
{
	internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
	{
		/// <summary>
		/// When inputData is null, has no input configuration, or its wheel flag is false,
		/// ListMotorDriveTypes is called with diameter 0 and surface type NONE.
		/// </summary>
		private DorviRixMotorDriveType GetOverallMotorDriveType(DorviRixInputData inputData = null)
		{
			double wheelDiameter = 0;
			DorviRixWheelSurfaceType surfaceType = DorviRixWheelSurfaceType.NONE;
			// The && chain short-circuits, so GetInputConfiguration runs only after
			// HasInputConfiguration has returned true.
			if (inputData != null && inputData.HasInputConfiguration() && ReadWheelFlag(GetInputConfiguration(inputData)))
			{
				wheelDiameter = ReadWheelDiameter(GetWheel(inputData.InputConfiguration));
				surfaceType = ((IEldaRiaInputWheelConfiguration)GetWheel(inputData.InputConfiguration)).WheelSurfaceType;
			}
			// Every allowed drive type is ORed into one flag value. default is the seed, so an
			// empty list yields default(DorviRixMotorDriveType).
			return ((IEnumerable<DorviRixMotorDriveType>)ListMotorDriveTypes(licenseProvider, wheelDiameter, surfaceType)).Aggregate(default(DorviRixMotorDriveType), (DorviRixMotorDriveType current, DorviRixMotorDriveType next) => current | next);
		}

		/// <summary>
		/// With no input data or configuration, FindMotorDrive gets null for both the wheel and the
		/// drive config. The explicit cast passes null through but throws InvalidCastException for
		/// any other type.
		/// </summary>
		private EldaRiaMotorDrive CreateMotorDrive(DorviRixInputData inputData = null)
		{
			object motorDrive = FindMotorDrive(licenseProvider, (inputData != null && inputData.HasInputConfiguration()) ? GetWheel(inputData.InputConfiguration) : null, (inputData != null && inputData.HasInputConfiguration()) ? ReadMotorDriveConfig(inputData.InputConfiguration) : null);
			return (EldaRiaMotorDrive)motorDrive;
		}

		/// <summary>
		/// The unit is the length unit in SI or the current system. The widths, in millimetres, are
		/// converted to it; the offsets' Value is added raw, so they must already be in that unit.
		/// </summary>
		private EldaRiaComponentRangeValue<PhysicalQuantity> GetWheelWidthRange(bool useSiSystem, PhysicalQuantity minOffset, PhysicalQuantity maxOffset)
		{
			IPhysicalQuantityFactory provider = (IPhysicalQuantityFactory)PhysicalQuantitiesProvider;
			string unit = useSiSystem ? provider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI) : provider.Get(PhysicalQuantityType.LENGTH);
			List<double> widths = new List<double>();
			double minWidth;
			double maxWidth;
			// Enum members that have no MetadataAttribute or a null payload are skipped. The
			// (double) unboxing throws InvalidCastException if a payload is not a boxed double.
			foreach (DorviRixWheelWidth wheelWidth in (DorviRixWheelWidth[])Enum.GetValues(typeof(DorviRixWheelWidth)))
			{
				MetadataAttribute attribute = wheelWidth.GetAttribute<MetadataAttribute>();
				if (attribute != null && attribute.Payload() != null)
				{
					widths.Add((double)attribute.Payload());
				}
			}
			// The widths are sorted so that First and Last below give the smallest and largest
			// widths.
			widths = widths.OrderBy((double width) => width).ToList();
			// Throws InvalidOperationException when no DorviRixWheelWidth member carries a
			// non-null tag value, because widths is then empty.
			minWidth = provider.Convert(provider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI), unit, widths.First<double>()) + minOffset.Value;
			// The conversion always starts from the SI length unit. When useSiSystem is true,
			// source and target are the same, so widths and offsets are added unchanged.
			maxWidth = provider.Convert(provider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI), unit, widths.Last<double>()) + maxOffset.Value;
			// Both ends are built with the same source and target unit, so
			// ConvertToPhysicalQuantity only wraps the already converted numbers.
			return new EldaRiaComponentRangeValue<PhysicalQuantity>
			{
				MinValue = provider.ConvertToPhysicalQuantity(unit, unit, minWidth, PhysicalQuantityType.LENGTH),
				MaxValue = provider.ConvertToPhysicalQuantity(unit, unit, maxWidth, PhysicalQuantityType.LENGTH)
			};
		}

		/// <summary>
		/// resultData is passed by ref but never reassigned here; both steps only change the object
		/// it refers to.
		/// </summary>
		private void SetEnergyEfficiencyAndClass(ref DorviRixResultData resultData)
		{
			WriteEnergyEfficiency(resultData, CalculateHeatRecoveryEfficiency(resultData));
			SetEnergyEfficiencyClass(resultData, GetEnergyEfficiencyClass(GetEnergyEfficiency(resultData)));
		}

		/// <summary>
		/// Example: airflow 3600, supply temperature efficiency 80, total pressure drop 200 and
		/// S_TemperatureEfficiency 80 give massFlow 4320, supplyTemperature 21, recoveredHeat
		/// 19.2768, volumeFlow 1 and fanPower 0.3333. The ratio is about 57.83, so the result is (1
		/// − 0.01729) × 0.8 × 100 ≈ 78.62, which is class H1.
		/// </summary>
		private double CalculateHeatRecoveryEfficiency(DorviRixResultData resultData)
		{
			int outdoorTemperature = 5;
			int indoorTemperature = 25;
			double airDensity = 1.2;
			double fanEfficiency = 0.6;
			// The supply airflow is used only when S_Airflow is strictly larger than the exhaust
			// airflow; a tie takes the exhaust airflow. The chosen value is then written as both
			// supply and exhaust airflow.
			double airflow = (resultData.S_Airflow > ReadExhaustAirflow(resultData)) ? ReadSupplyAirflow(resultData) : ReadExhaustAirflow(resultData);
			// Returns 0 when the clone is not DorviRixInputData, and GetEnergyEfficiencyClass
			// turns that into None.
			DorviRixInputData dorviRixInputData = CloneInputData(resultData) as DorviRixInputData;
			if (dorviRixInputData == null)
			{
				return 0.0;
			}
			// These literals repeat outdoorTemperature and indoorTemperature, which later feed
			// supplyTemperature. Changing one without the other makes the formula disagree with
			// the rerun calculation.
			dorviRixInputData.S_Temperature = 5.0;
			WriteExhaustTemperature(dorviRixInputData, 25.0);
			WriteSupplyAirflow(dorviRixInputData, airflow);
			dorviRixInputData.E_Airflow = airflow;
			// An RHE wheel gets 60 supply and 0 exhaust relative humidity; any other type gets 50
			// and 20. These two lines read the wheel type through two different accessors.
			dorviRixInputData.S_RelativeHumidity = ((IEldaRiaInputWheelConfiguration)GetWheel(GetInputConfiguration(resultData))).WheelType == DorviRixWheelType.RHE ? 60 : 50;
			WriteExhaustRelativeHumidity(dorviRixInputData, ReadWheelType(((IEldaRiaInputConfiguration)GetInputConfiguration(resultData)).Wheel) == DorviRixWheelType.RHE ? 0 : 20);
			WriteStandardAirflowFlag(dorviRixInputData, true);
			// Every test condition above is written to the object returned by CloneInputData, so
			// the rerun sees them, and resultData is read only for the airflows and the wheel
			// configuration.
			DorviRixResultData dorviRixResultData = CalculateResultData(dorviRixInputData, false);
			double massFlow = airflow * airDensity;
			double supplyTemperature = (indoorTemperature - outdoorTemperature) * (ReadSupplyTemperatureEfficiency(dorviRixResultData) / 100.0) + outdoorTemperature;
			double recoveredHeat = massFlow * 1.004 * (supplyTemperature - outdoorTemperature) / 3600.0;
			double pressureDrop = ReadSupplyPressureDrop(dorviRixResultData) + ReadExhaustPressureDrop(dorviRixResultData);
			double volumeFlow = airflow / 3600.0;
			// A zero pressure drop makes fanPower 0 and the ratio infinite, so the result falls to
			// the temperature efficiency times 100. A zero airflow gives 0/0, the result is NaN,
			// and GetEnergyEfficiencyClass maps NaN to None.
			double fanPower = pressureDrop * volumeFlow * 1.0 / fanEfficiency / 1000.0;
			double heatToPowerRatio = recoveredHeat / fanPower;
			double temperatureEfficiency = dorviRixResultData.S_TemperatureEfficiency / 100.0;
			return Math.Round((1.0 - 1.0 / heatToPowerRatio) * temperatureEfficiency * 100.0, 2);
		}

		/// <summary>
		/// Bands are checked from highest to lowest, so each threshold is inclusive: 74 and above
		/// is H1, 70 to below 74 is H2, and so on down to H4 at 60. Above 0 and below 60 is H5, and
		/// 0, negatives and NaN are None. For example, 60.0 gives H4.
		/// </summary>
		private DorviRixEnergyEfficiencyClass GetEnergyEfficiencyClass(double efficiency)
		{
			if (efficiency >= 74.0)
			{
				return DorviRixEnergyEfficiencyClass.H1;
			}
			if (efficiency >= 70.0)
			{
				return DorviRixEnergyEfficiencyClass.H2;
			}
			if (efficiency >= 65.0)
			{
				return DorviRixEnergyEfficiencyClass.H3;
			}
			if (efficiency >= 60.0)
			{
				return DorviRixEnergyEfficiencyClass.H4;
			}
			if (efficiency > 0.0)
			{
				return DorviRixEnergyEfficiencyClass.H5;
			}
			return DorviRixEnergyEfficiencyClass.None;
		}

		/// <summary>
		/// If another thread changed the field between the read and CompareExchange, the returned
		/// value differs from previousHandlers and the loop rebuilds the list from that newer
		/// value. Without this, a concurrent add or remove could be lost. The other three events
		/// use the same pattern.
		/// </summary>
		public event BarometricPressureUpdated OnBarometricPressureUpdated
		{
			add
			{
				BarometricPressureUpdated barometricPressureUpdated = this.barometricPressureUpdatedHandler;
				BarometricPressureUpdated previousHandlers;
				do
				{
					previousHandlers = barometricPressureUpdated;
					BarometricPressureUpdated newHandlers = (BarometricPressureUpdated)Delegate.Combine(previousHandlers, value);
					barometricPressureUpdated = Interlocked.CompareExchange<BarometricPressureUpdated>(ref this.barometricPressureUpdatedHandler, newHandlers, previousHandlers);
				}
				while ((object)barometricPressureUpdated != (object)previousHandlers);
			}
			remove
			{
				BarometricPressureUpdated barometricPressureUpdated = this.barometricPressureUpdatedHandler;
				BarometricPressureUpdated previousHandlers;
				do
				{
					previousHandlers = barometricPressureUpdated;
					// Delegate.Remove returns the list unchanged when value is not in it, so
					// removing an unknown handler is harmless.
					BarometricPressureUpdated newHandlers = (BarometricPressureUpdated)Delegate.Remove(previousHandlers, value);
					barometricPressureUpdated = Interlocked.CompareExchange<BarometricPressureUpdated>(ref this.barometricPressureUpdatedHandler, newHandlers, previousHandlers);
				}
				while ((object)barometricPressureUpdated != (object)previousHandlers);
			}
		}

		public event CalculationCompleted OnCalculationCompleted
		{
			add
			{
				CalculationCompleted calculationCompleted = this.calculationCompletedHandler;
				CalculationCompleted previousHandlers;
				do
				{
					previousHandlers = calculationCompleted;
					CalculationCompleted newHandlers = (CalculationCompleted)Delegate.Combine(previousHandlers, value);
					calculationCompleted = Interlocked.CompareExchange<CalculationCompleted>(ref this.calculationCompletedHandler, newHandlers, previousHandlers);
				}
				while ((object)calculationCompleted != (object)previousHandlers);
			}
			remove
			{
				CalculationCompleted calculationCompleted = this.calculationCompletedHandler;
				CalculationCompleted previousHandlers;
				do
				{
					previousHandlers = calculationCompleted;
					CalculationCompleted newHandlers = (CalculationCompleted)Delegate.Remove(previousHandlers, value);
					calculationCompleted = Interlocked.CompareExchange<CalculationCompleted>(ref this.calculationCompletedHandler, newHandlers, previousHandlers);
				}
				while ((object)calculationCompleted != (object)previousHandlers);
			}
		}

		public event ExceptionCatched OnExceptionCatched
		{
			add
			{
				ExceptionCatched exceptionCatched = this.exceptionCaughtHandler;
				ExceptionCatched previousHandlers;
				do
				{
					previousHandlers = exceptionCatched;
					ExceptionCatched newHandlers = (ExceptionCatched)Delegate.Combine(previousHandlers, value);
					exceptionCatched = Interlocked.CompareExchange<ExceptionCatched>(ref this.exceptionCaughtHandler, newHandlers, previousHandlers);
				}
				while ((object)exceptionCatched != (object)previousHandlers);
			}
			remove
			{
				ExceptionCatched exceptionCatched = this.exceptionCaughtHandler;
				ExceptionCatched previousHandlers;
				do
				{
					previousHandlers = exceptionCatched;
					ExceptionCatched newHandlers = (ExceptionCatched)Delegate.Remove(previousHandlers, value);
					exceptionCatched = Interlocked.CompareExchange<ExceptionCatched>(ref this.exceptionCaughtHandler, newHandlers, previousHandlers);
				}
				while ((object)exceptionCatched != (object)previousHandlers);
			}
		}

		public event MessageSent OnMessageSent
		{
			add
			{
				MessageSent messageSent = this.messageSentHandler;
				MessageSent previousHandlers;
				do
				{
					previousHandlers = messageSent;
					MessageSent newHandlers = (MessageSent)Delegate.Combine(previousHandlers, value);
					messageSent = Interlocked.CompareExchange<MessageSent>(ref this.messageSentHandler, newHandlers, previousHandlers);
				}
				while ((object)messageSent != (object)previousHandlers);
			}
			remove
			{
				MessageSent messageSent = this.messageSentHandler;
				MessageSent previousHandlers;
				do
				{
					previousHandlers = messageSent;
					MessageSent newHandlers = (MessageSent)Delegate.Remove(previousHandlers, value);
					messageSent = Interlocked.CompareExchange<MessageSent>(ref this.messageSentHandler, newHandlers, previousHandlers);
				}
				while ((object)messageSent != (object)previousHandlers);
			}
		}

		/// <summary>
		/// Copying the field into a local means a concurrent removal that sets it to null cannot
		/// fail the call after the null check. Handlers run synchronously on the raising thread,
		/// and an exception from one handler skips the handlers after it in the list.
		/// </summary>
		protected virtual void RaiseBarometricPressureChanged(BarometricPressureChangedEventArgs e)
		{
			BarometricPressureUpdated barometricPressureUpdated = this.barometricPressureUpdatedHandler;
			if (barometricPressureUpdated != null)
			{
				barometricPressureUpdated(this, e);
			}
		}

		protected virtual void RaiseCalculationCompleted(CalculationCompletedEventArgs e)
		{
			CalculationCompleted calculationCompleted = this.calculationCompletedHandler;
			if (calculationCompleted != null)
			{
				calculationCompleted(this, e);
			}
		}

		protected virtual void RaiseExceptionCaught(ExceptionCatchedEventArgs e)
		{
			ExceptionCatched exceptionCatched = this.exceptionCaughtHandler;
			if (exceptionCatched != null)
			{
				exceptionCatched(this, e);
			}
		}

		protected virtual void RaiseMessageSent(MessageSentEventArgs e)
		{
			MessageSent messageSent = this.messageSentHandler;
			if (messageSent != null)
			{
				messageSent(this, e);
			}
		}

		/// <summary>
		/// barometricPressure is divided by 100 to get hectopascals. Example: 101325 gives 1013.25
		/// hPa, the factor 101325 / 84134.05 ≈ 1.20433 times (1 − 0.00027042) ≈ 1.20400. A pressure
		/// of 0 gives 0 × −∞, which is NaN.
		/// </summary>
		private double CalculateAirDensityFactor()
		{
			double pressureHectopascal = barometricPressure / 100.0;
			return barometricPressure / 84134.04999999999 * (1.0 - 274.0036 / pressureHectopascal / 1000.0);
		}
	}
}
