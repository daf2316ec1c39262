/*
 * Part of DorviRixCalculator that turns input and result data into derived values and carries the
 * calculator's events. Motor drive types and the motor drive come from the shared licenseProvider,
 * cast to DorviRixLicenseProvider and fed with whatever wheel and motor drive settings the input
 * holds. For energy efficiency, ApplyEnergyEfficiency2 calls CalculateEnergyEfficiency, which
 * reruns Calculate2 under fixed conditions, and then sorts the stored figure into a class with
 * ClassifyEnergyEfficiency. The four events keep their handlers in backing fields changed by
 * compare-and-swap loops, and the Raise methods read those same fields. CalculateAirDensity works
 * from the stored barometricPressure field.
 */
using SOLDELIN.Abstracts;
using System.Linq;
using SOLDELIN.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using Annotations;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help;
using SOLDELIN.Help.License;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace DorviRixCalculation
{
    /// <seealso cref="IDisposable" />
    /// <seealso cref="IDorviRixCalculator" />
    /// <seealso cref="IDorviRixCalculatorUnitTests" />
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        #region Members
        private DorviRixMotorDriveType ResolveMotorDriveType(DorviRixInputData inputData = null)
        {
            // These defaults are what the license provider gets when inputData is null, invalid,
            // or has no wheel configuration.
            var wheelDiameter = 0d;
            var wheelSurfaceType = DorviRixWheelSurfaceType.NONE;
            // The short-circuit order matters: the configuration is only read after the null and
            // validity checks pass.
            if (inputData != null &&
                this.IsInputValid(inputData) &&
                this.IsWheelConfiguration(this.GetInputConfiguration(inputData)))
            {
                // The cast throws InvalidCastException if GetWheelConfiguration returns an object
                // of another type; it is only reached once IsWheelConfiguration has accepted the
                // configuration.
                wheelDiameter = ((IEldaRiaInputWheelConfiguration) this.GetWheelConfiguration(
                    this.GetInputConfiguration(inputData))).WheelDiameter;
                wheelSurfaceType = this.GetWheelSurfaceType(inputData.InputConfiguration.Wheel);
            }

            // Every allowed type is ORed into one flag value. An empty list gives
            // DorviRixMotorDriveType.None.
            return ((DorviRixLicenseProvider)this.licenseProvider).GetAvailableMotorDriveTypes(wheelDiameter, wheelSurfaceType)
                .Aggregate(DorviRixMotorDriveType.None,
                    (combined, driveType) => combined | driveType);
        }

        /// <summary>
        /// With null inputData both configurations stay null and the provider is asked for a motor
        /// drive with no settings. Casting a null reference succeeds, but a non-null object of
        /// another type throws.
        /// </summary>
        private EldaRiaMotorDrive BuildMotorDrive(DorviRixInputData inputData = null)
        {
            object provider = this.licenseProvider;
            var wheelConfiguration = (IEldaRiaInputWheelConfiguration)
                (inputData != null ? this.GetWheelConfiguration(inputData.InputConfiguration) : null);
            var motorDriveConfiguration = (IEldaRiaInputMotorDriveConfiguration)
                (inputData != null ? this.GetMotorDrive3(inputData.InputConfiguration) : null);
            return ((DorviRixLicenseProvider) provider).GetMotorDrive(wheelConfiguration, motorDriveConfiguration);
        }

        /// <summary>
        /// Builds the allowed range from the smallest and largest wheel widths declared on
        /// DorviRixWheelWidth, each shifted by its offset.
        /// </summary>
        private EldaRiaComponentRangeValue<PhysicalQuantity> ComputeWheelWidthRange(bool useSiSystem, PhysicalQuantity minOffset,
            PhysicalQuantity maxOffset)
        {
            // Both the unit lookup and the creation of the quantities go through this one
            // provider.
            var provider = this.PhysicalQuantitiesProvider;
            // The values are created as LinearDimension quantities. The unit follows the SI flag or
            // else the provider default.
            var unitSymbol = useSiSystem
                ? provider.GetUnitSymbol(PhysicalQuantityType.LinearDimension, PhysicalQuantitiesSystem.SI)
                : provider.GetUnitSymbol(PhysicalQuantityType.LinearDimension);
            var widths = new List<double>();
            // Every member of DorviRixWheelWidth is checked. Members whose MetadataAttribute is
            // missing or has a null Value are skipped.
            foreach (var width in (DorviRixWheelWidth[]) typeof(DorviRixWheelWidth).GetEnumValues())
            {
                var attribute = width.GetAttribute<MetadataAttribute>();
                if (attribute?.Value != null)
                {
                    // The unbox needs a boxed double; a boxed int or other type throws
                    // InvalidCastException.
                    widths.Add((double) attribute.Value);
                }
            }

            // After sorting, First and Last are the smallest and largest widths. If no member
            // carried a value, First throws InvalidOperationException.
            widths = widths.OrderBy(a => a).ToList();

            var minValue = widths.First() + Convert.ToDouble(minOffset);
            var maxValue = widths.Last() + Convert.ToDouble(maxOffset);
            return new EldaRiaComponentRangeValue<PhysicalQuantity>
            {
                MinValue = provider.CreatePhysicalQuantity(PhysicalQuantityType.LinearDimension, unitSymbol, minValue),
                MaxValue = provider.CreatePhysicalQuantity(PhysicalQuantityType.LinearDimension, unitSymbol, maxValue)
            };
        }

        /// <summary>
        /// The efficiency has to be stored before it is classified, because the class is computed
        /// from the value read back through GetEnergyEfficiency.
        /// </summary>
        private void ApplyEnergyEfficiency2(ref DorviRixResultData resultData)
        {
            resultData.EnergyEfficiency = this.CalculateEnergyEfficiency(resultData);
            this.SetEnergyEfficiencyClass(resultData,
                this.ClassifyEnergyEfficiency(this.GetEnergyEfficiency(resultData)));
        }

        /// <summary>
        /// Reruns the calculation at fixed conditions and returns a percentage rounded to two
        /// places, or 0.0 when the input cannot be cloned.
        /// </summary>
        private double CalculateEnergyEfficiency(DorviRixResultData resultData)
        {
            var outdoorTemperature = 5;
            var extractTemperature = 25;
            var airDensity = 1.2;
            var fanEfficiency = 0.6;
            // The larger of the supply and extract airflows is used for both sides. When they are
            // equal, the extract value is taken, which is the same number.
            double airflow = this.GetSAirflow(resultData) > this.GetEAirflow(resultData)
                ? this.GetSAirflow(resultData)
                : resultData.E_Airflow;

            // The test conditions are written to the object CloneInputData returns, and only that
            // object is passed to Calculate2.
            var input = this.CloneInputData(resultData) as DorviRixInputData;
            if (input == null)
            {
                return 0.0;
            }

            // The fixed conditions are supply 5 and extract 25 degrees, relative humidity 50 and
            // 20, standard airflow, and the same airflow on both sides.
            this.SetSTemperature(input, 5d);
            this.SetETemperature(input, 25d);
            input.S_Airflow = airflow;
            this.SetEAirflow(input, airflow);
            this.SetSRelativeHumidity(input, 50d);
            this.SetERelativeHumidity(input, 20d);
            this.SetUseStandardAirflow(input, true);
            var result = this.Calculate2(input);

            var massFlow = airflow * airDensity;
            // The supply temperature is the outdoor temperature plus the efficiency's share of the
            // 20-degree difference. At 80 percent that is 5 + 20 * 0.8 = 21.
            var supplyTemperature = (extractTemperature - outdoorTemperature) *
                                    (this.GetSTemperatureEfficiency(result) / 100.0) +
                                    outdoorTemperature;
            // Worked example: airflow 1000 gives massFlow 1200, so the recovered value is 1200 *
            // 1.004 * 16 / 3600 ≈ 5.355.
            var recoveredPower = massFlow * 1.004 * (supplyTemperature - outdoorTemperature) / 3600.0;
            var pressureDrop = this.GetSPressureDrop(result) + result.E_PressureDrop;
            var volumeFlow = airflow / 3600.0;
            // With supply and extract pressure drops of 100 each, this is 200 * (1000 / 3600) /
            // 0.6 / 1000 ≈ 0.0926.
            var fanPower = pressureDrop * volumeFlow * 1 /
                           fanEfficiency / 1000.0;
            // Continuing the example, the ratio is about 57.83, so the result is (1 - 0.0173) *
            // 0.8 * 100 ≈ 78.62, which ClassifyEnergyEfficiency puts in H1.
            var performanceRatio = recoveredPower / fanPower;
            var temperatureEfficiency = result.S_TemperatureEfficiency / 100.0;
            return Math.Round(
                (1 - 1 / performanceRatio) *
                temperatureEfficiency *
                1E2,
                2);
        }

        /// <summary>
        /// The thresholds are inclusive lower bounds checked from highest to lowest, so 74 gives H1
        /// and 73.99 gives H2. Zero, negative values and NaN fail every comparison and give None.
        /// </summary>
        private DorviRixEnergyEfficiencyClass ClassifyEnergyEfficiency(double efficiency)
        {
            if (efficiency >= 74)
            {
                return DorviRixEnergyEfficiencyClass.H1;
            }

            if (efficiency >= 70)
            {
                return DorviRixEnergyEfficiencyClass.H2;
            }

            if (efficiency >= 65)
            {
                return DorviRixEnergyEfficiencyClass.H3;
            }

            if (efficiency >= 60)
            {
                return DorviRixEnergyEfficiencyClass.H4;
            }

            if (efficiency > 0)
            {
                return DorviRixEnergyEfficiencyClass.H5;
            }

            return DorviRixEnergyEfficiencyClass.None;
        }

        #endregion

        #region Events
        /// <summary>
        /// Occurs on barometric pressure update.
        /// </summary>
        public event BarometricPressureUpdated OnBarometricPressureUpdated
        {
            add
            {
                // The add and remove accessors below use a lock-free compare-and-swap loop: they
                // build a new delegate list from the value read and publish it only if the field
                // still holds that value.
                var current = this.oulwl9qy9t;
                for (;;)
                {
                    var expected = current;
                    var combined = (BarometricPressureUpdated) Delegate.Combine(expected, value);
                    // CompareExchange returns the value it found. If another thread changed the
                    // field in between, the loop retries using that newer value.
                    current = Interlocked.CompareExchange(ref this.oulwl9qy9t, combined, expected);

                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
            remove
            {
                var current = this.oulwl9qy9t;
                for (;;)
                {
                    var expected = current;
                    // Delegate.Remove returns the list unchanged if the handler is not in it, and
                    // null once the last handler is removed.
                    var remaining = (BarometricPressureUpdated) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref this.oulwl9qy9t, remaining, expected);

                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs on calculation completion.
        /// </summary>
        public event CalculationCompleted OnCalculationCompleted
        {
            add
            {
                // Same compare-and-swap pattern as above, here for the calculationCompleted field.
                var current = this.calculationCompleted;
                for (;;)
                {
                    var expected = current;
                    var combined = (CalculationCompleted) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref this.calculationCompleted, combined, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Removing the last handler leaves the field null, which the raise method checks
                // for.
                var current = this.calculationCompleted;
                for (;;)
                {
                    var expected = current;
                    var remaining = (CalculationCompleted) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref this.calculationCompleted, remaining, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs on exception catched.
        /// </summary>
        public event ExceptionCatched OnExceptionCatched
        {
            add
            {
                // Same lock-free add as the other events, on the exceptionCatched field.
                var current = this.exceptionCatched;
                for (;;)
                {
                    var expected = current;
                    var combined = (ExceptionCatched) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref this.exceptionCatched, combined, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Retries until no other thread has changed exceptionCatched between the read and
                // the exchange.
                var current = this.exceptionCatched;
                for (;;)
                {
                    var expected = current;
                    var remaining = (ExceptionCatched) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref this.exceptionCatched, remaining, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs on message sent
        /// </summary>
        public event MessageSent OnMessageSent
        {
            add
            {
                // Same lock-free add pattern, on the messageSent field.
                var current = this.messageSent;
                for (;;)
                {
                    var expected = current;
                    var combined = (MessageSent) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref this.messageSent, combined, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Same lock-free remove pattern, on the messageSent field.
                var current = this.messageSent;
                for (;;)
                {
                    var expected = current;
                    var remaining = (MessageSent) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref this.messageSent, remaining, expected);
                    if (ReferenceEquals(current, expected))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the OnBarometricPressureUpdated event.
        /// </summary>
        /// <param name="args">The <see cref="BarometricPressureChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void RaiseBarometricPressureUpdated(BarometricPressureChangedEventArgs args)
        {
            // The field is copied to a local once, so a concurrent remove that sets it to null
            // cannot hit between the null check and the call.
            var handler = this.oulwl9qy9t;
            if (handler != null)
            {
                this.InvokeBarometricPressureUpdated(handler, this, args);
            }
        }

        /// <summary>
        /// Raises the OnCalculationCompleted event.
        /// </summary>
        /// <param name="args">The <see cref="CalculationCompletedEventArgs" /> instance containing the event data.</param>
        protected virtual void RaiseCalculationCompleted(CalculationCompletedEventArgs args)
        {
            // The null check and the call use one snapshot of the field, so a handler removed
            // afterwards may still get this one call.
            var handler = this.calculationCompleted;
            if (handler != null)
            {
                this.InvokeCalculationCompleted(handler, this, args);
            }
        }

        /// <summary>
        /// Raises the OnExceptionCatched event.
        /// </summary>
        /// <param name="args">The <see cref="ExceptionCatchedEventArgs" /> instance containing the event data.</param>
        protected virtual void RaiseExceptionCatched(ExceptionCatchedEventArgs args)
        {
            // The early return handles the case where no handler is subscribed.
            var handler = this.exceptionCatched;
            if (handler == null)
            {
                return;
            }

            this.InvokeExceptionCatched(handler, this, args);
        }

        /// <summary>
        /// Raises the OnMessageSent event.
        /// </summary>
        /// <param name="args">The <see cref="MessageSentEventArgs" /> instance containing the event data.</param>
        protected virtual void RaiseMessageSent(MessageSentEventArgs args)
        {
            // Reads the field once, for the same reason as the other raise methods.
            var handler = this.messageSent;
            if (handler != null)
            {
                this.InvokeMessageSent(handler, this, args);
            }
        }

        /// <summary>
        /// Calculates the air density.
        /// </summary>
        private double CalculateAirDensity()
        {
            // The stored barometric pressure is used twice: divided by 100 inside the correction
            // term, and unscaled in the leading factor.
            var pressure = this.barometricPressure / 100.0;

            // Worked example: barometricPressure 101325 gives pressure 1013.25 and a factor of
            // 101325 / 84134.05 ≈ 1.2043, times (1 - 0.00027) ≈ 1.2040.
            return this.barometricPressure / 84134.04999999999 * (1.0 - 274.0036 / pressure / 1000.0);
        }

        #endregion
    }
}
