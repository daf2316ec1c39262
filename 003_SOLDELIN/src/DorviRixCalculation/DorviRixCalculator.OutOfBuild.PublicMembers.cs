/*
 * Implements the public side of a rotary heat exchanger calculator: it runs a calculation,
 * converts values between the user's current units and SI by reflection, and manages a barometric
 * pressure setting. Input properties marked with PhysicalQuantityAttribute are copied by name into
 * an internal SI result, and after the calculation the internal result is copied by name into the
 * public result in current units. The barometric pressure is stored in the provider's barometric
 * unit and converted to the current pressure unit whenever it is read or reported. Every change to
 * it raises a pressure-changed notification, which says whether the new value equals standard
 * pressure.
 */
using System;
using System.Linq;
using System.Reflection;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Exceptions;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Help.Message.Enum;

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Builds the internal result by converting each attributed input value from its current
        /// unit to SI. The property is matched by name, and a result property with no input of the
        /// same name is skipped and left at its default.
        /// </summary>
        private DorviRixResultData BuildInternalResult(DorviRixInputData inputData)
        {
            var provider = PhysicalQuantitiesProvider;
            var internalResult = new DorviRixResultData();
            var inputProperties = typeof(DorviRixInputData)
                .GetProperties()
                .Where(property => property.IsDefined(typeof(PhysicalQuantityAttribute), false))
                .ToArray();

            var resultProperties = typeof(DorviRixResultData)
                .GetProperties()
                .Where(property => property.IsDefined(typeof(PhysicalQuantityAttribute), false)).GetEnumerator();
            try
            {
                // The result properties were filtered by IsDefined, so the attribute lookup below
                // finds the same attribute on each property.
                while (resultProperties.MoveNext())
                {
                    var resultProperty = resultProperties.Current;

                    var inputProperty = inputProperties.FirstOrDefault(property => property.Name == resultProperty.Name);

                    if (inputProperty == null)
                        continue;

                    var value = inputProperty.GetValue(inputData, null);

                    var attribute =
                        resultProperty.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false)
                            .Cast<PhysicalQuantityAttribute>()
                            .FirstOrDefault();

                    if (attribute != null)
                    {
                        var targetUnit = provider.GetUnit(attribute.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                        var sourceUnit = provider.GetCurrentUnit(attribute.PhysicalQuantityType);

                        // The input value is cast to double, so attributed input properties are
                        // expected to hold plain doubles.
                        value = provider.ConvertValue(sourceUnit, targetUnit, (double)value);
                    }

                    resultProperty.SetValue(internalResult, value, null);
                }
            }
            finally
            {
                // Disposes the property enumerator, even if a conversion or setter throws.
                if (resultProperties != null)
                    resultProperties.Dispose();
            }

            return internalResult;
        }

        /// <summary>
        /// Performs the reverse of BuildInternalResult, converting SI values to the current units.
        /// Unlike that method, a public property with no internal match throws, so the two result
        /// types must keep the same attributed property names.
        /// </summary>
        private DorviRixMResultData ConvertToPublicResult(DorviRixResultData internalResult)
        {
            var provider = PhysicalQuantitiesProvider;

            var publicResult = new DorviRixMResultData();

            var internalProperties = internalResult.GetType()
                .GetProperties()
                .Where(property => property.IsDefined(typeof(PhysicalQuantityAttribute), false))
                .ToArray();

            var publicProperties = publicResult.GetType()
                .GetProperties()
                .Where(property => property.IsDefined(typeof(PhysicalQuantityAttribute), false))
                .GetEnumerator();

            try
            {
                while (publicProperties.MoveNext())
                {
                    var publicProperty = publicProperties.Current;

                    var internalProperty = internalProperties.FirstOrDefault(property => property.Name == publicProperty.Name);

                    if (internalProperty == null)
                        throw new Exception("Result entities doesn't synchronized by property. Property [" +
                                            publicProperty.Name + "] doesn't exist in FENLANIXRotorMResultData entity");

                    var value = internalProperty.GetValue(internalResult, null);

                    var attribute =
                        publicProperty.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false)
                            .Cast<PhysicalQuantityAttribute>()
                            .FirstOrDefault();

                    if (attribute != null)
                    {
                        var sourceUnit = provider.GetUnit(attribute.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                        var targetUnit = provider.GetCurrentUnit(attribute.PhysicalQuantityType);

                        // ConvertToUnit yields a quantity rather than a bare double, and that
                        // quantity is assigned to the public property.
                        value = provider.ConvertToUnit(sourceUnit, targetUnit, (double)value);
                    }

                    publicProperty.SetValue(publicResult, value, null);
                }
            }
            finally
            {
                if (publicProperties != null)
                    publicProperties.Dispose();
            }

            return publicResult;
        }

        /// <summary>
        /// Winter check runs on the internal SI result before it is converted for display. Any
        /// failure is wrapped in DorviRixCalculationException.
        /// </summary>
        public DorviRixMResultData Calculate(DorviRixInputData inputData)
        {
            try
            {
                var result = Calculate2(inputData);

                // Runs even when Calculate2 returns null. Only the conversion step below is
                // skipped for a null result.
                CalculateWinterResult(inputData, result);

                return result == null ? null : ConvertToPublicResult(result);
            }
            catch (Exception x)
            {
                throw new DorviRixCalculationException("While calculating a rotary heat exchanger, an exception occurred.",
                    x);
            }
        }

        public bool ChangeBarometricPressure(double pressure)
        {
            try
            {
                var provider = PhysicalQuantitiesProvider;

                // The conversion result is truncated to an integer, so a value of 101325.7 in the
                // barometric unit is stored as 101325.
                double convertedPressure = (int)provider.ConvertValue(
                    provider.GetCurrentUnit(PhysicalQuantityType.Pressure),
                    provider.BarometricPressureUnit, pressure);

                var isOutOfRange = false;

                // The range bounds are in the barometric unit. The message, however, shows the
                // reference quantities in the current unit, rounded to two decimals.
                if (convertedPressure < 36930 || convertedPressure > 108257)
                {
                    CreateAndRaiseMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_BAROMETRIC_PRESSURE,
                        new object[] { GetLowerReferenceQuantity().Round(2), GetUpperReferenceQuantity().Round(2) });

                    isOutOfRange = true;
                }

                // An out-of-range input does not keep the previous value. It resets the pressure
                // to standard pressure, 101325 in the barometric unit.
                barometricPressure = isOutOfRange ? 101325 : convertedPressure;

                var currentPressure = provider.ConvertToUnit(provider.BarometricPressureUnit,
                    provider.GetCurrentUnit(PhysicalQuantityType.Pressure), barometricPressure);

                // Exact equality of two converted quantities, so a value that differs only by
                // rounding counts as non-standard.
                var isStandardPressure = currentPressure == GetStandardPressure();

                HandleBarometricPressureChanged(this,
                    new BarometricPressureChangedEventArgs(currentPressure, isStandardPressure));

                // Returns false for out-of-range input even though the pressure was still changed
                // to standard and the event was raised.
                return !isOutOfRange;
            }
            catch (Exception x)
            {
                // Errors are reported through the exception event instead of being thrown. The
                // return value false does not tell them apart from an out-of-range input.
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(x));
                return false;
            }
        }

        public IPhysicalQuantitiesProvider PhysicalQuantitiesProvider => physicalQuantitiesProvider;

        /// <summary>
        /// Returns the same object that the unit-test interface exposes.
        /// </summary>
        public IDorviRixLicenceProvider LicenseProvider => LicenseProviderUnitTests;

        public PhysicalQuantity GetBarometricPressure()
        {
            // A zero field is taken as "never set" and lazily replaced with standard pressure, so
            // a stored pressure of exactly zero is never reported.
            if (barometricPressure == default(double)) barometricPressure = 101325;

            var provider = PhysicalQuantitiesProvider;

            return provider.ConvertToUnit(provider.BarometricPressureUnit,
                provider.GetCurrentUnit(PhysicalQuantityType.Pressure), barometricPressure);
        }

        /// <summary>
        /// Treats pressure.Value as being in the current pressure unit. The range is checked
        /// against the reference quantities in current units, not against the numeric bounds in
        /// ChangeBarometricPressure. Nothing is truncated here, and an out-of-range value falls
        /// back to standard pressure without raising a message.
        /// </summary>
        public void SetBarometricPressure(PhysicalQuantity pressure)
        {
            var provider = PhysicalQuantitiesProvider;

            var convertedPressure = provider.ConvertToUnit(provider.GetCurrentUnit(PhysicalQuantityType.Pressure),
                provider.BarometricPressureUnit, pressure.Value);

            var isInRange = pressure >= GetLowerReferenceQuantity() && pressure <= GetUpperReferenceQuantity();

            barometricPressure = isInRange ? convertedPressure.Value : 101325;

            // Reads the pressure back through GetBarometricPressure, so the event carries the
            // stored value converted to the current unit rather than the caller's argument.
            HandleBarometricPressureChanged(this, new BarometricPressureChangedEventArgs(GetBarometricPressure(),
                GetBarometricPressure() == GetStandardPressure()));
        }

        /// <summary>
        /// Standard pressure is fixed at 101325 in the barometric unit and expressed in the current
        /// pressure unit.
        /// </summary>
        public PhysicalQuantity GetStandardPressure()
        {
            var provider = PhysicalQuantitiesProvider;

            return provider.ConvertToUnit(provider.BarometricPressureUnit,
                provider.GetCurrentUnit(PhysicalQuantityType.Pressure), 101325);
        }
    }
}
