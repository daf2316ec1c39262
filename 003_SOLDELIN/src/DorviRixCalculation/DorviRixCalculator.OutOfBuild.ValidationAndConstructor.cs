/*
 * Validates rotary heat exchanger input before a calculation and provides the calculator's
 * constructor and pressure reference bounds. ValidateInputData is the entry point: after a null
 * check it resolves the component limits once, then passes them with one shared message list
 * through the flow, temperature, humidity, insulation and wheel/casing checks, in that order. Each
 * check only appends messages and never stops the others, so one call can report several problems,
 * returned as an array in the order found. The constructor creates a physical quantities provider;
 * the reference-quantity methods and the manual casing check obtain theirs from the
 * PhysicalQuantitiesProvider property.
 */
using FENLANIX.Component.PhysicalQuantities;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using RotaryHeatExchange.Messages;
using System;
using System.Collections.Generic;
using Wheels.Combinations;

namespace DorviRixCalculation
{
    #region DorviRixCalculator - Implementations

    /// <summary>
    /// Represents a class that implements the rotary heat exchanger calculator.
    /// </summary>
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Gets the upper reference quantity.
        /// </summary>
        /// <returns>The upper reference quantity.</returns>
        public PhysicalQuantity GetUpperReferenceQuantity()
        {
            IPhysicalQuantitiesProvider provider = PhysicalQuantitiesProvider;
            // Builds a pressure quantity in the default units provider's pressure unit from a
            // fixed value, which is larger than the one used by GetLowerReferenceQuantity.
            return provider.CreatePhysicalQuantity(provider.GetDefaultUnitsProviderKey(), provider.GetPhysicalQuantityUnitName(PhysicalQuantityType.PRESSURE), 108257d);
        }

        /// <summary>
        /// Gets the lower reference quantity.
        /// </summary>
        /// <returns>The lower reference quantity.</returns>
        public PhysicalQuantity GetLowerReferenceQuantity()
        {
            IPhysicalQuantitiesProvider provider = PhysicalQuantitiesProvider;
            // Same construction as the upper reference, with the smaller fixed pressure value.
            return provider.CreatePhysicalQuantity(provider.GetDefaultUnitsProviderKey(), provider.GetPhysicalQuantityUnitName(PhysicalQuantityType.PRESSURE), 36930d);
        }

        #region Constructor and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixCalculator" /> class.
        /// </summary>
        internal DorviRixCalculator()
        {
            // Each calculator instance builds its own quantities provider and a psychrometrics
            // helper set to SI units, and the barometric pressure field starts at a fixed default
            // value.
            physicalQuantitiesProvider = new FENLANIXComponentBuilder().CreatePhysicalQuantitiesProvider();
            airPropertyProvider = new PsychroLib.Psychrometrics(PsychroLib.UnitSystem.SI);
            barometricPressure = 101325;
        }

        /// <summary>
        /// Releases the managed objects used by the <see cref="DorviRixCalculator"/> and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            // ignored
        }

        /// <summary>
        /// Event Callback - If the PriceFile is updated
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PriceFileUpdatedEventArgs"/> instance containing the event data.</param>
        private void FENLANIXPriceProviderModel_PriceFileUpdated(object sender, PriceFileUpdatedEventArgs e)
        {
            NoOperation();
        }

        #endregion

        /// <summary>
        /// Returns every validation message for the input; an empty array means that no check added
        /// a message.
        /// </summary>
        private DorviRixOperationMessage[] ValidateInputData(DorviRixInputData inputData)
        {
            List<DorviRixOperationMessage> result = new List<DorviRixOperationMessage>();

            // On null input only the null message is returned, because every later check
            // dereferences inputData.
            if (inputData == null)
            {
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NULL, $@"Rotary Heat Exchanger Input Data [{nameof(DorviRixInputData)}]"));
                return result.ToArray();
            }

            // Limits are resolved once here and shared by all checks below, so every range comes
            // from the same component set.
            DorviRixComponents components = GetComponents(inputData);

            // Out-of-range checks
            CheckFlowRanges(inputData, components, result);
            CheckTemperatureRanges(inputData, components, result);
            CheckRelativeHumidityRange(inputData, components, result);
            // The insulation warning is added regardless of errors, so one result can mix warnings
            // and errors.
            AddInsulationWarning(inputData, result);
            CheckWheelAndCasingConfiguration(inputData, components, result);
            return result.ToArray();
        }

        private void AddInsulationWarning(DorviRixInputData iinputData, List<DorviRixOperationMessage> result)
        {
            // The short-circuit order keeps Casing from being read when there is no configuration
            // or IsCasing is false.
            if (iinputData.HasInputConfiguration() && iinputData.InputConfiguration.IsCasing && iinputData.InputConfiguration.Casing.WithInsulation)
            {
                result.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_INSULATION_PRICE_AND_WEIGHT));
            }
        }

        private void CheckFlowRanges(DorviRixInputData inputData, DorviRixComponents components, List<DorviRixOperationMessage> result)
        {
            // The flow mode selects which pair is validated: mass flows against the mass flow
            // limits, otherwise airflows against the airflow limits; the inactive pair is never
            // checked.
            if (inputData.IsMassflow)
            {
                PhysicalQuantity minValue = components.Massflow.MinValue;
                PhysicalQuantity maxValue = components.Massflow.MaxValue;

                // Both S_ and E_ flows are compared with the same limits, bounds included; any
                // number of violations produce a single message that carries the limits as text.
                if (inputData.S_Massflow < minValue.GetValue<double>()
                    || inputData.S_Massflow > maxValue.GetValue<double>()
                    || inputData.E_Massflow < minValue.GetValue<double>()
                    || inputData.E_Massflow > maxValue.GetValue<double>())
                {
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW, minValue.ToString(), maxValue.ToString()));
                }

                // The ratio must lie between 0.6 and its reciprocal, about 1.667: a ratio of 0.5
                // or 1.7 adds a message, while 1.0 or 1.6 pass, as do the bounds themselves.
                if (inputData.MassflowRatio < 0.6f
                    || inputData.MassflowRatio > ((1f / 0.6f) + float.Epsilon))
                {
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW_RATIO, inputData.MassflowRatio, 0.6f, (1f / 0.6f) + float.Epsilon));
                }
            }
            else
            {
                PhysicalQuantity minValue = components.Airflow.MinValue;
                PhysicalQuantity maxValue = components.Airflow.MaxValue;

                if (inputData.S_Airflow < minValue.GetValue<double>()
                    || inputData.E_Airflow < minValue.GetValue<double>()
                    || inputData.E_Airflow > maxValue.GetValue<double>()
                    || inputData.S_Airflow > maxValue.GetValue<double>())
                {
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW, minValue.ToString(), maxValue.ToString()));
                }

                // Same reciprocal band as the mass flow ratio, applied to AirflowRatio and
                // reported with its own message code.
                if (inputData.AirflowRatio < 0.6f
                    || inputData.AirflowRatio > ((1f / 0.6f) + float.Epsilon))
                {
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO, inputData.AirflowRatio, 0.6f, (1f / 0.6f) + float.Epsilon));
                }
            }
        }

        private void CheckTemperatureRanges(DorviRixInputData inputData, DorviRixComponents components, List<DorviRixOperationMessage> result)
        {
            // The winter supply temperature limits bound both S_ and E_ temperatures in every
            // season, and one message covers any violation.
            PhysicalQuantity minValue = components.WinterSupplyTemperature.MinValue;
            PhysicalQuantity maxValue = components.WinterSupplyTemperature.MaxValue;

            // Temperatures
            if (inputData.S_Temperature < minValue.GetValue<double>()
                || inputData.E_Temperature < minValue.GetValue<double>()
                || inputData.S_Temperature > maxValue.GetValue<double>()
                || inputData.E_Temperature > maxValue.GetValue<double>())
            {
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_TEMPERATURE, minValue.ToString(), maxValue.ToString()));
            }

            // In winter E_ must not be below S_, and in summer it must not be above; equal values
            // pass both. For example, winter with S_ at 10 and E_ at 5 adds the winter inversion
            // error, and any other season value skips both checks.
            if (inputData.Season == DorviRixSeason.WINTER && inputData.E_Temperature < inputData.S_Temperature)
            {
                result.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_WINTER_TEMPERATURE_INVERSION));
            }

            if (inputData.Season == DorviRixSeason.SUMMER && inputData.E_Temperature > inputData.S_Temperature)
            {
                result.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_SUMMER_TEMPERATURE_INVERSION));
            }
        }

        private void CheckRelativeHumidityRange(DorviRixInputData inputData, DorviRixComponents components, List<DorviRixOperationMessage> result)
        {
            // Relative humidity on both sides uses the winter supply humidity limits and is
            // reported in one message, like the flow and temperature checks.
            PhysicalQuantity minValue = components.WinterSupplyRelativeHumidity.MinValue;
            PhysicalQuantity maxValue = components.WinterSupplyRelativeHumidity.MaxValue;

            // Relative humidity
            if (inputData.S_RelativeHumidity < minValue.GetValue<double>()
                || inputData.E_RelativeHumidity < minValue.GetValue<double>()
                || inputData.S_RelativeHumidity > maxValue.GetValue<double>()
                || inputData.E_RelativeHumidity > maxValue.GetValue<double>())
            {
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_RELATIVE_HUMIDITY, minValue.ToString(), maxValue.ToString()));
            }
        }

        /// <summary>
        /// Checks configuration presence, wheel limits and availability, manual casing dimensions
        /// and the purge sector rule; the early returns on a missing configuration or casing skip
        /// every check that would read those objects.
        /// </summary>
        private void CheckWheelAndCasingConfiguration(DorviRixInputData inputData, DorviRixComponents components, List<DorviRixOperationMessage> result)
        {
            // rotary configuration
            if (!inputData.HasInputConfiguration())
            {
                // Without a configuration nothing else can be checked, so only this null message
                // is added.
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NULL, $@"Rotary Heat Exchanger Input Configuration Interface [{nameof(IEldaRiaInputConfiguration)}]"));
                return;
            }

            IEldaRiaInputConfiguration configuration = inputData.InputConfiguration;

            if (!configuration.IsWheel)
            {
                // A missing wheel is reported, but the casing checks still run; that is why later
                // wheel-dependent conditions test IsWheel again.
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NULL, $@"Rotary Heat Exchanger Wheel Configuration Interface [{nameof(IEldaRiaInputWheelConfiguration)}]"));
            }
            else
            {
                // A wheel with casing uses the WheelDiameter limits; when IsCasing or WithCasing
                // is false the WheelDiameterWithoutCasing limits apply, and Casing is not read
                // when IsCasing is false.
                PhysicalQuantity wheelDiameterMinValue = configuration.IsCasing && configuration.Casing.WithCasing ? components.WheelDiameter.MinValue : components.WheelDiameterWithoutCasing.MinValue;
                PhysicalQuantity wheelDiameterMaxValue = configuration.IsCasing && configuration.Casing.WithCasing ? components.WheelDiameter.MaxValue : components.WheelDiameterWithoutCasing.MaxValue;

                if (configuration.Wheel.WheelDiameter < wheelDiameterMinValue.GetValue<double>()
                    || configuration.Wheel.WheelDiameter > wheelDiameterMaxValue.GetValue<double>())
                {
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_WHEEL_DIAMETER, wheelDiameterMinValue.ToString(), wheelDiameterMaxValue.ToString()));
                }

                // Availability is a flag mask: the chosen width passes when all its bits are set
                // in Available, and since HasFlag of a zero value is true, a zero selection always
                // passes.
                bool wheelWidth = components.WheelWidth.Available.HasFlag(configuration.Wheel.WheelWidth);

                if (!wheelWidth)
                {
                    // The message names the property and its selected value, for example
                    // "WheelWidth -> " followed by the enum value.
                    string invalidProperty = string.Format("{0} -> {1}", nameof(configuration.Wheel.WheelWidth), configuration.Wheel.WheelWidth);

                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, invalidProperty));
                }

                // Surface type and wave height follow the same mask test, and each unavailable
                // component adds its own message.
                bool wheelChannelType = components.WheelSurface.Available.HasFlag(configuration.Wheel.WheelSurfaceType);

                if (!wheelChannelType)
                {
                    string invalidProperty = string.Format("{0} -> {1}", nameof(configuration.Wheel.WheelSurfaceType), configuration.Wheel.WheelSurfaceType);

                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, invalidProperty));
                }

                bool wheelChannelSize = components.WheelWaveHeight.Available.HasFlag(configuration.Wheel.WheelWaveHeight);

                if (!wheelChannelSize)
                {
                    string invalidProperty = string.Format("{0} -> {1}", nameof(configuration.Wheel.WheelWaveHeight), configuration.Wheel.WheelWaveHeight);

                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, invalidProperty));
                }
            }

            // Without a casing, the return skips the manual dimension and purge checks, both of
            // which read Casing.
            if (!configuration.IsCasing)
            {
                result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_NULL, $@"Rotary Heat Exchanger Casing Configuration Interface [{nameof(IEldaRiaInputCasingConfiguration)}]"));
                return;
            }

            // Manipulated manual input data
            if (configuration.IsWheel && configuration.Casing.WithCasing && configuration.IsConfigurationManual)
            {
                // Casing dimensions are validated only for manual configurations that have a wheel
                // and WithCasing set.
                IPhysicalQuantitiesProvider docsProvider = PhysicalQuantitiesProvider;

                string maxVelocityUnit = docsProvider.GetPhysicalQuantityUnitName(PhysicalQuantityType.LENGTH);
                // The casing entry for the surface type and motor drive yields a divisor that
                // SelectByThreshold picks from the wheel diameter; the second divisor is fixed at
                // 500. Both divisors are created with the fallback units provider key and the
                // length unit name.
                WheelMotorCombination widthRange = EldaRiaConstants.FindCasingEntry(configuration.Wheel.WheelSurfaceType, configuration.MotorDrive.MotorDriveType);
                PhysicalQuantity qangeV1MinValue = docsProvider.CreatePhysicalQuantity(docsProvider.GetFallbackUnitsProviderKey(), maxVelocityUnit, widthRange.SelectByThreshold(configuration.Wheel.WheelDiameter));
                PhysicalQuantity qangeV2MinValue = docsProvider.CreatePhysicalQuantity(docsProvider.GetFallbackUnitsProviderKey(), maxVelocityUnit, 500d);

                // casingHeight holds the wheel diameter as a length quantity in the same unit, so
                // both divisions below work on matching units.
                PhysicalQuantity casingHeight = new PhysicalQuantity();
                casingHeight.SetType(PhysicalQuantityType.LENGTH);
                casingHeight.SetUnit(maxVelocityUnit);
                casingHeight.SetValue(configuration.Wheel.WheelDiameter);

                // geometryMaxFlow, the diameter over the selected divisor, serves as the lower
                // bound and geometryMinFlow, the diameter over 500, as the upper bound; with a
                // diameter value of 1000 the upper bound value is 1000 / 500 = 2.
                var geometryMaxFlow = PhysicalQuantitiesMath.Divide(casingHeight, qangeV1MinValue);
                var geometryMinFlow = PhysicalQuantitiesMath.Divide(casingHeight, qangeV2MinValue);

                // Width and height share the geometry band, while length uses the component
                // CasingLengthRange; any failure adds a single message.
                if (configuration.Casing.CasingWidth < geometryMaxFlow.GetValue<double>()
                    || configuration.Casing.CasingWidth > geometryMinFlow.GetValue<double>()
                    || configuration.Casing.CasingLength < components.CasingLengthRange.MinValue.GetValue<double>()
                    || configuration.Casing.CasingHeight < geometryMaxFlow.GetValue<double>()
                    || configuration.Casing.CasingHeight > geometryMinFlow.GetValue<double>()
                    || configuration.Casing.CasingLength > components.CasingLengthRange.MaxValue.GetValue<double>())
                {
                    // The arguments are the lower geometry bound twice, the length minimum, the
                    // upper geometry bound twice and the length maximum, in that order.
                    result.Add(OperationMessages.CreateDorviRixOperationMessage(DorviRixMessageCode.REC_ERROR_CASING_DIMENSION,
                                                                                    geometryMaxFlow.GetValue<double>().ToString(), geometryMaxFlow.GetValue<double>().ToString(),
                                                                                    components.CasingLengthRange.MinValue.ToString(),
                                                                                    geometryMinFlow.GetValue<double>().ToString(),
                                                                                    geometryMinFlow.GetValue<double>().ToString(),
                                                                                    components.CasingLengthRange.MaxValue.ToString()));
                }
            }

            // Sorption wheels in a casing with a purge sector must use the larger purge; IsWheel
            // is tested first so Wheel is not read when it is missing, and Casing is known to
            // exist from the earlier return.
            if (configuration.IsWheel && configuration.Wheel.WheelSurfaceType == DorviRixWheelSurfaceType.SORPTION
                && configuration.Casing.WithCasing && configuration.Casing.IsPurgeSector && !configuration.Casing.WithLargerPurge)
            {
                result.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LARGER_PURGE_SECTOR_REQUIRED));
            }
        }
    }

    #endregion
}
