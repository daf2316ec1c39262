using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;

using EnergyModels;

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
    /// <summary>
    /// Represent a wrapper for the FENLANIXRotorM calculator. Provides a basic implementation of the barometric pressure.
    /// </summary>
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        #region Methods (instance)

        #region FENLANIXCore Members

        #region Conversion methods

        /// <summary>
        /// Represent the EldaRiaHeatExchangerMCore wrapper factory method. Creates the FENLANIXRotorM calculator input entity from the public entity.
        /// </summary>
        /// <param name="publicly">The EldaRiaHeatExchangerMInputData public entity which should be converted.</param>
        /// <returns>The core wrapper method output.</returns>
        private SOLDELIN.Entities.Internal.DorviRixResultData MapInputToResult(SOLDELIN.Entities.Public.Input.DorviRixInputData publicly)
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            SOLDELIN.Entities.Internal.DorviRixResultData privately = new SOLDELIN.Entities.Internal.DorviRixResultData();

            // Only writable properties take part in the mapping, on both the input and the result
            // side; computed read-only properties are never copied.
            PropertyInfo[] propertiesInput = publicly.GetType().GetProperties().Where(DelegateCache.Instance.IsWritableInputProperty).ToArray();

            foreach (PropertyInfo propertyOutput in privately.GetType().GetProperties().Where(DelegateCache.Instance.IsWritableInternalTargetProperty))
            {
                PropertyInfo propertyInput = propertiesInput.FirstOrDefault(o => o.Name == propertyOutput.Name);
                // Result properties with no input property of the same name keep their default
                // value; the reverse mapping in Convert throws in this case instead.
                if (propertyInput == null)
                    continue;

                object propertyInputValue = propertyInput.GetValue(publicly, null);

                PhysicalQuantityAttribute physicalQuantityAttribute = propertyOutput.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false).Cast<PhysicalQuantityAttribute>().FirstOrDefault();
                if (physicalQuantityAttribute != null)
                {
                    string systemUnit = physicalQuantitiesProvider.Get(physicalQuantityAttribute.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                    string unit = physicalQuantitiesProvider.Get(physicalQuantityAttribute.PhysicalQuantityType);

                    // Properties marked with a physical quantity attribute are converted from the
                    // current display unit to SI; the value is cast to double, so such a property
                    // must hold a boxed double or the cast throws.
                    propertyInputValue = physicalQuantitiesProvider.Convert(unit, systemUnit, (double)propertyInputValue);
                }

                propertyOutput.SetValue(privately, propertyInputValue, null);
            }
            return privately;
        }

        /// <summary>
        /// Represent the EldaRiaHeatExchangerMCore wrapper factory method. Creates the FENLANIXRotorM calculator result from the entity.
        /// </summary>
        /// <param name="privately">The EldaRiaHeatExchangerMOutputData public entity which should be converted.</param>
        /// <returns>The core wrapper method output.</returns>
        private SOLDELIN.Entities.Public.Result.DorviRixMResultData Convert(SOLDELIN.Entities.Internal.DorviRixResultData privately)
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            SOLDELIN.Entities.Public.Result.DorviRixMResultData publicly = new SOLDELIN.Entities.Public.Result.DorviRixMResultData();

            PropertyInfo[] propertiesInput = privately.GetType().GetProperties().Where(DelegateCache.Instance.IsWritableInternalSourceProperty).ToArray();

            foreach (PropertyInfo propertyOutput in publicly.GetType().GetProperties().Where(DelegateCache.Instance.IsWritablePublicResultProperty))
            {
                PropertyInfo propertyInput = propertiesInput.FirstOrDefault(o => o.Name == propertyOutput.Name);
                if (propertyInput == null)
                {
                    // Every public result property must have a same-named internal property, so
                    // adding one to the public entity alone makes every calculation fail.
                    throw new Exception($"Result entities doesn't synchronized by property. Property [{propertyOutput.Name}] doesn't exist in FENLANIXRotorMResultData entity");
                }

                object propertyInputValue = propertyInput.GetValue(privately, null);

                PhysicalQuantityAttribute physicalQuantityAttribute = propertyOutput.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false).Cast<PhysicalQuantityAttribute>().FirstOrDefault();
                if (physicalQuantityAttribute != null)
                {
                    string systemUnit = physicalQuantitiesProvider.Get(physicalQuantityAttribute.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                    string unit = physicalQuantitiesProvider.Get(physicalQuantityAttribute.PhysicalQuantityType);

                    // Attributed values go the opposite way, from SI to the current display unit,
                    // and are stored as a physical quantity rather than a plain double.
                    propertyInputValue = physicalQuantitiesProvider.ConvertToPhysicalQuantity(systemUnit, unit, (double)propertyInputValue);
                }

                propertyOutput.SetValue(publicly, propertyInputValue, null);
            }
            return publicly;
        }
        #endregion

        #region Calculate methods

        /// <summary>
        /// Carries out a calculation.
        /// </summary>
        /// <param name="publicly">The input data.</param>
        /// <returns>Result of calculation.</returns>
        public SOLDELIN.Entities.Public.Result.DorviRixMResultData Calculate(SOLDELIN.Entities.Public.Input.DorviRixInputData publicly)
        {
            SOLDELIN.Entities.Public.Result.DorviRixMResultData publiclyResult = null;
            try
            {
                SOLDELIN.Entities.Internal.DorviRixResultData privately = CalculateResultData(publicly, true);
                // Winter results are filled into the same internal entity before conversion, so
                // they must be computed before Convert reads it.
                CalculateWinterResults(publicly, privately);

                //Корректный рассчет
                if (privately != null)
                {
                    publiclyResult = Convert(privately);
                }
            }                //Обработка исключения рассчета ключ:InnerException
            catch (Exception exception)
            {
                // Every failure, including the property-mismatch error from Convert, reaches the
                // caller wrapped in this exception type with the original as the inner exception.
                throw new SOLDELIN.Entities.Exceptions.DorviRixCalculationException("While calculating a rotary heat exchanger, an exception occurred.", exception);
            }

            return publiclyResult;
        }

        #endregion

        #region DorviRixMBaseWrapper Members

        /// <inheritdoc />
        public bool ChangeBarometricPressure(double value)
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            bool validBarometricPressure = false;

            try
            {
                double barometricPressureInSi = value;
                // The converted value is truncated to whole SI units by the int cast before the
                // range check, so 36929.9 becomes 36929 and is rejected, while 108257.9 becomes
                // 108257 and is accepted.
                barometricPressureInSi = (int)physicalQuantitiesProvider.Convert(physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), value);

                // Accepted range in SI units is 36930 to 108257 inclusive; anything outside it is
                // reported through a message and replaced by standard pressure below, not
                // rejected.
                bool outOfRange = barometricPressureInSi < 36930d || barometricPressureInSi > 108257d;
                if (outOfRange)
                    CreateMessageWithArgs(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_BAROMETRIC_PRESSURE, new object[]
                    {
                        GetReferenceQuantity().ToString(2),
                        GetStandardPressure2().ToString(2)
                    });

                // On out-of-range input the stored value becomes 101325 (standard pressure in SI)
                // and the method returns false, yet the change event below is still raised with
                // that fallback value.
                barometricPressure = outOfRange ? 101325.0D : barometricPressureInSi;
                validBarometricPressure = outOfRange == false;

                PhysicalQuantity currentBarometricPressure = physicalQuantitiesProvider.ConvertToPhysicalQuantity(physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), barometricPressure);
                // The flag (IsNotStandard) compares the fallback or accepted value, converted back
                // to current units, against standard pressure, so it is also false when a valid
                // input happens to equal standard pressure.
                RaiseBarometricPressureChanged(new BarometricPressureChangedEventArgs(currentBarometricPressure, currentBarometricPressure != GetStandardPressure()));
            }
            catch (Exception exception)
            {
                // Any failure during conversion, messaging or event raising is routed to the
                // handler instead of being thrown, and the caller only sees false; the stored
                // pressure may already have been updated if the failure came after the assignment.
                HandleExceptionCaught(this, new ExceptionCatchedEventArgs(exception));
                validBarometricPressure = false;
            }

            return validBarometricPressure;
        }

        /// <summary>
        /// Gets the physical quantities provider.
        /// </summary>
        public IPhysicalQuantitiesProvider PhysicalQuantitiesProvider
        {
            get { return physicalQuantitiesProvider; }
        }

        /// <summary>
        /// Sets the license handle.
        /// </summary>
        /// <param name="value">The license handle.</param>
        public void SetLicenseHandle(EnergyValues value)
        {
            licenseHandle = value;
        }

        /// <summary>
        /// Gets the license handle.
        /// </summary>
        /// <returns>The license handle.</returns>
        public EnergyValues GetLicenseHandle()
        {
            return licenseHandle;
        }

        /// <summary>
        /// Gets the license provider.
        /// </summary>
        public IDorviRixLicenceProvider LicenseProvider
        {
            get { return LicenseProviderUnitTests; }
        }

        /// <summary>
        /// Gets the barometric pressure in the current units.
        /// </summary>
        /// <returns>The barometric pressure.</returns>
        public PhysicalQuantity GetBarometricPressure()
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            // A stored value of exactly zero is treated as never set and is replaced by standard
            // pressure, so this getter can change the stored state.
            if (barometricPressure.Equals(0.0D))
            {
                barometricPressure = 101325.0D;
            }
            return physicalQuantitiesProvider.ConvertToPhysicalQuantity(physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), barometricPressure);
        }

        /// <summary>
        /// Sets the barometric pressure given in the current units.
        /// </summary>
        /// <param name="value">The barometric pressure.</param>
        public void SetBarometricPressure(PhysicalQuantity value)
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            PhysicalQuantity barometricPressureInSi = physicalQuantitiesProvider.ConvertToPhysicalQuantity(physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), value.Value);
            // Unlike ChangeBarometricPressure, this range check compares the value in current
            // units against the reference and upper quantities, so no int truncation is applied
            // and no out-of-range message is created.
            bool validBarometricPressure = value >= GetReferenceQuantity() && value <= GetStandardPressure2();
            // Out-of-range input silently falls back to 101325 Pa; the event below is raised in
            // both cases.
            barometricPressure = validBarometricPressure ? barometricPressureInSi.Value : 101325.0D;

            HandleBarometricPressureChanged(this, new BarometricPressureChangedEventArgs(GetBarometricPressure(), GetBarometricPressure() != GetStandardPressure()));
        }

        /// <summary>
        /// Gets the standard barometric pressure in the current units.
        /// </summary>
        /// <returns>The standard barometric pressure.</returns>
        public PhysicalQuantity GetStandardPressure()
        {
            IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;

            return physicalQuantitiesProvider.ConvertToPhysicalQuantity(physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), physicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), 101325.0D);
        }
        #endregion

        #endregion

        #endregion

    }
}
