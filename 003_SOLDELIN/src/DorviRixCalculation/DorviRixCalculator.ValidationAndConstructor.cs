/*
 * Checks rotary heat exchanger input before a calculation and builds the calculator's starting
 * state. Validate is the entry point for checking. If the data is null it returns a single null
 * message. Otherwise it fetches limit ranges once and runs each check in a fixed order. Every
 * check appends to one shared message list, so one failing check does not stop the later ones. The
 * constructor sets up the physical quantities provider, a sea-level pressure and a set of energy
 * values, and hands those values on.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Permissions;

using EnergyModels;
using FENLANIX.Component.PhysicalQuantities;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using RotaryHeatExchange.Messages;

#endregion

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        #region Private methods

        /// <summary>
        /// Collects every problem rather than stopping at the first one. The order of the calls
        /// below sets the order of messages in the returned array.
        /// </summary>
        private DorviRixOperationMessage[] Validate(DorviRixInputData data)
        {
            var messages = new List<DorviRixOperationMessage>();

            if (data == null)
            {
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL, new object[] { "Rotary Heat Exchanger Input Data [DorviRixInputData]" }));
                return messages.ToArray();
            }

            // The limit ranges used by the checks below are read once here from the input and then
            // shared by those checks.
            var components = GetComponents(data);
            ValidateAirflow(data, components, messages);
            ValidateTemperature(data, components, messages);
            ValidateRelativeHumidity(data, components, messages);
            // Unlike the temperature check, this one throws for a season other than WINTER or
            // SUMMER. That exception leaves Validate instead of becoming a message.
            ValidateMoistureInversion(data, components, messages);
            // This is the only check that needs no component ranges.
            ValidateInsulation(data, messages);
            ValidateRotaryConfiguration(data, components, messages);
            return messages.ToArray();
        }

        private void ValidateInsulation(DorviRixInputData data, List<DorviRixOperationMessage> messages)
        {
            // Adds a warning, not an error. HasInputConfiguration and IsCasing are tested first so
            // that Casing is only read when both hold.
            if (data.HasInputConfiguration() && data.InputConfiguration.IsCasing && data.InputConfiguration.Casing.WithInsulation)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_INSULATION_PRICE_AND_WEIGHT));
        }

        private void ValidateAirflow(DorviRixInputData data, DorviRixComponents comp, List<DorviRixOperationMessage> messages)
        {
            // With mass flow given on both sides, the mass flows and their ratio are checked
            // instead of the airflows.
            if (data.IsMassflow)
            {
                var minMassflow = comp.Massflow.MinValue;
                var maxMassflow = comp.Massflow.MaxValue;
                // The bounds are inclusive, and both sides share one range. A single message
                // covers any side that is out of range.
                if (data.S_Massflow < minMassflow.Value || data.S_Massflow > maxMassflow.Value || data.E_Massflow < minMassflow.Value || data.E_Massflow > maxMassflow.Value)
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW, new object[] { minMassflow.ToString(), maxMassflow.ToString() }));
                // Same inclusive bounds as the airflow ratio below.
                if (data.MassflowRatio < 0.6f || data.MassflowRatio > 1.6f)
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW_RATIO, new object[] { data.MassflowRatio, 0.6f, 1.6f }));
                // Returning here means the airflow checks below never run in mass flow mode.
                return;
            }

            var minValue = comp.Airflow.MinValue;
            var maxValue = comp.Airflow.MaxValue;
            if (data.S_Airflow < minValue.Value || data.E_Airflow < minValue.Value || data.E_Airflow > maxValue.Value || data.S_Airflow > maxValue.Value)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW, new object[] { minValue.ToString(), maxValue.ToString() }));
            // The limits are inclusive: a ratio of 0.6 or 1.6 passes, while 1.7 adds an error that
            // carries the ratio and both limits.
            if (data.AirflowRatio < 0.6f || data.AirflowRatio > 1.6f)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO, new object[] { data.AirflowRatio, 0.6f, 1.6f }));
        }

        private void ValidateTemperature(DorviRixInputData data, DorviRixComponents comp, List<DorviRixOperationMessage> messages)
        {
            // Supply and extract temperatures are both checked against the winter supply
            // temperature range, whatever the season.
            var minValue = comp.WinterSupplyTemperature.MinValue;
            var maxValue = comp.WinterSupplyTemperature.MaxValue;
            if (data.S_Temperature < minValue.Value || data.E_Temperature < minValue.Value || data.S_Temperature > maxValue.Value || data.E_Temperature > maxValue.Value)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_TEMPERATURE, new object[] { minValue.ToString(), maxValue.ToString() }));

            // In winter the extract air must be at least as warm as the supply air. With S=-10 and
            // E=22 the check passes, with S=-10 and E=-12 it fails, and equal values pass. Seasons
            // other than these two add nothing here.
            if (data.Season == DorviRixSeason.WINTER && data.E_Temperature < data.S_Temperature)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_WINTER_TEMPERATURE_INVERSION));
            if (data.Season == DorviRixSeason.SUMMER && data.E_Temperature > data.S_Temperature)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_SUMMER_TEMPERATURE_INVERSION));
        }

        private void ValidateRelativeHumidity(DorviRixInputData data, DorviRixComponents comp, List<DorviRixOperationMessage> messages)
        {
            // Both sides are checked against the winter supply humidity range, as in the
            // temperature check.
            var minValue = comp.WinterSupplyRelativeHumidity.MinValue;
            var maxValue = comp.WinterSupplyRelativeHumidity.MaxValue;
            if (data.S_RelativeHumidity < minValue.Value || data.E_RelativeHumidity < minValue.Value || data.S_RelativeHumidity > maxValue.Value || data.E_RelativeHumidity > maxValue.Value)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_RELATIVE_HUMIDITY, new object[] { minValue.ToString(), maxValue.ToString() }));
        }

        private void ValidateMoistureInversion(DorviRixInputData data, DorviRixComponents comp, List<DorviRixOperationMessage> messages)
        {
            // PsychroLib in SI units takes temperatures in °C and pressure in Pa. The station
            // pressure is derived from standard sea-level pressure, the given height and a fixed
            // 20 °C.
            var psy = new PsychroLib.Psychrometrics(PsychroLib.UnitSystem.SI);
            var patm = psy.GetStationPressure(psy.GetStandardAtmPressure(0d), data.HeightAboveSeaLevel, 20d);
            // Relative humidity is divided by 100 because PsychroLib expects a fraction from 0 to
            // 1. For example, 45 becomes 0.45.
            var humidityRatio_S = psy.GetHumRatioFromRelHum(data.S_Temperature, data.S_RelativeHumidity / 100d, patm);
            var humidityRatio_E = psy.GetHumRatioFromRelHum(data.E_Temperature, data.E_RelativeHumidity / 100d, patm);

            switch (data.Season)
            {
                case DorviRixSeason.WINTER:
                    // In winter the supply air must not hold more moisture per kg of dry air than
                    // the extract air. Equal ratios pass.
                    if(humidityRatio_S > humidityRatio_E)
                        messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_WINTER_MOISTURE_INVERSION));
                    break;
                case DorviRixSeason.SUMMER:
                    // In summer the direction is reversed: supply moisture must not be below
                    // extract moisture.
                    if(humidityRatio_S < humidityRatio_E)
                        messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_SUMMER_MOISTURE_INVERSION));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
        }

        /// <summary>
        /// A missing configuration adds one message and stops. A missing wheel adds a message but
        /// the casing checks still run. A missing casing adds a message and ends the method.
        /// </summary>
        private void ValidateRotaryConfiguration(DorviRixInputData data, DorviRixComponents comp, List<DorviRixOperationMessage> messages)
        {
            if (!data.HasInputConfiguration())
            {
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL, new object[] { "Rotary Heat Exchanger Input Configuration Interface [IEldaRiaInputConfiguration]" }));
                return;
            }

            var inputPairConfiguration = data.InputConfiguration;

            if (!inputPairConfiguration.IsWheel)
            {
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL, new object[] { "Rotary Heat Exchanger Wheel Configuration Interface [IEldaRiaInputWheelConfiguration]" }));
            }
            else
            {
                // The range with casing is used only when a casing exists and WithCasing is set.
                // Otherwise the range without casing applies, even when IsCasing is false.
                var wheelDiameterRange = inputPairConfiguration.IsCasing && inputPairConfiguration.Casing.WithCasing ? comp.WheelDiameter.MinValue : comp.WheelDiameterWithoutCasing.MinValue;
                var wheelDiameterMaxRange = inputPairConfiguration.IsCasing && inputPairConfiguration.Casing.WithCasing ? comp.WheelDiameter.MaxValue : comp.WheelDiameterWithoutCasing.MaxValue;
                if (inputPairConfiguration.Wheel.WheelDiameter < wheelDiameterRange.Value || inputPairConfiguration.Wheel.WheelDiameter > wheelDiameterMaxRange.Value)
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_WHEEL_DIAMETER, new object[] { wheelDiameterRange.ToString(), wheelDiameterMaxRange.ToString() }));
                // Available is tested with HasFlag, so the selected value passes only if all of
                // its bits are among the available ones. A selected value of zero always passes.
                if (!comp.WheelWidth.Available.HasFlag(inputPairConfiguration.Wheel.WheelWidth))
                {
                    // This builds the message detail, for example "WheelWidth -> " followed by the
                    // selected value.
                    var messageWrongComponent = string.Format("{0} -> {1}", "WheelWidth", inputPairConfiguration.Wheel.WheelWidth);
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, new object[] { messageWrongComponent }));
                }
                if (!comp.WheelSurface.Available.HasFlag(inputPairConfiguration.Wheel.WheelSurfaceType))
                {
                    var messageWrongComponent = string.Format("{0} -> {1}", "WheelSurfaceType", inputPairConfiguration.Wheel.WheelSurfaceType);
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, new object[] { messageWrongComponent }));
                }
                if (!comp.WheelWaveHeight.Available.HasFlag(inputPairConfiguration.Wheel.WheelWaveHeight))
                {
                    var messageWrongComponent = string.Format("{0} -> {1}", "WheelWaveHeight", inputPairConfiguration.Wheel.WheelWaveHeight);
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, new object[] { messageWrongComponent }));
                }
            }

            if (!inputPairConfiguration.IsCasing)
            {
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL, new object[] { "Rotary Heat Exchanger Casing Configuration Interface [IEldaRiaInputCasingConfiguration]" }));
                return;
            }

            // Casing dimensions are checked only for a manual configuration with a casing.
            // Otherwise they are not checked here.
            if (inputPairConfiguration.Casing.WithCasing && inputPairConfiguration.IsConfigurationManual)
            {
                // Any one dimension outside its inclusive range adds a single message. That
                // message lists all six limits, minimum height, width and length first.
                if (inputPairConfiguration.Casing.CasingWidth < comp.CasingWidthRange.MinValue.Value || inputPairConfiguration.Casing.CasingHeight < comp.CasingHeightRange.MinValue.Value ||
                        inputPairConfiguration.Casing.CasingLength < comp.CasingLengthRange.MinValue.Value || inputPairConfiguration.Casing.CasingWidth > comp.CasingWidthRange.MaxValue.Value || inputPairConfiguration.Casing.CasingHeight > comp.CasingHeightRange.MaxValue.Value || inputPairConfiguration.Casing.CasingLength > comp.CasingLengthRange.MaxValue.Value)
                {
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_CASING_DIMENSION, new object[] { comp.CasingHeightRange.MinValue.ToString(), comp.CasingWidthRange.MinValue.ToString(), comp.CasingLengthRange.MinValue.ToString(), comp.CasingHeightRange.MaxValue.ToString(), comp.CasingWidthRange.MaxValue.ToString(), comp.CasingLengthRange.MaxValue.ToString() }));
                }
                // Wheels under 600 in diameter use the small-wheel clearance range. For example,
                // if the minimum difference were 80, a 500 wheel in a 560 wide casing leaves 60
                // and fails.
                var casingHWdifferenceRange = inputPairConfiguration.IsWheel && inputPairConfiguration.Wheel.WheelDiameter < 600 ? comp.CasingHeightAndWidthOfWheelDifferenceSmallWheels : comp.CasingHeightAndWidthOfWheelDifference;
                // Only the minimum clearance is checked, on width and on height separately. The
                // maximum of the range is not used here.
                if (inputPairConfiguration.IsWheel && (inputPairConfiguration.Casing.CasingWidth - inputPairConfiguration.Wheel.WheelDiameter < casingHWdifferenceRange.MinValue.Value || inputPairConfiguration.Casing.CasingHeight - inputPairConfiguration.Wheel.WheelDiameter < casingHWdifferenceRange.MinValue.Value))
                {
                    // The message gives the smallest casing size that would pass. In the example
                    // above that is 500 + 80 = 580.
                    messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_CASING_SIZING_AND_WHEEL_DIAMETER, new object[] { inputPairConfiguration.Wheel.WheelDiameter + casingHWdifferenceRange.MinValue.Value }));
                }
            }

            // A sorption wheel in a casing with a purge sector needs the larger purge option.
            if (inputPairConfiguration.IsWheel && inputPairConfiguration.Wheel.WheelSurfaceType == DorviRixWheelSurfaceType.SORPTION && inputPairConfiguration.Casing.WithCasing && inputPairConfiguration.Casing.IsPurgeSector && !inputPairConfiguration.Casing.WithLargerPurge)
                messages.Add(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LARGER_PURGE_SECTOR_REQUIRED));
        }

        /// <summary>
        /// The data is not read, and a new empty array is returned on each call.
        /// </summary>
        private DorviRixOperationMessage[] GetResultMessages(DorviRixResultData data)
        {
            var messages = new List<DorviRixOperationMessage>();
            return messages.ToArray();
        }

        #endregion

        #region Constructor

        internal DorviRixCalculator()
        {
            // The provider is built once per calculator instance.
            physicalQuantitiesProvider = new FENLANIXComponentBuilder().Build();
            // This is the standard sea-level pressure in Pa. The moisture check above derives its
            // own pressure from height and does not read this field.
            barometricPressure = 101325D;

            var energyValues = new EnergyValues();
            // Every value is written into energyValues before the object is passed to
            // SetLicenseHandle, so the order of these steps matters.
            WriteDerivedValueA(energyValues, -0.1);
            WriteDerivedValueB(energyValues, -0.1);
            energyValues.CorrectionFactorA = 0.985;
            energyValues.CorrectionFactorB = 0.985;
            SetLicenseHandle(energyValues);
        }

#endregion
#region Event handlers

        private void OnPriceFileUpdated(object sender, PriceFileUpdatedEventArgs e)
        {
            // Each price file update leads to one ReserveResultSlot call.
            ReserveResultSlot();
        }

#endregion
        #region Dispose

        public void Dispose()
        {
        }
        #endregion
    }
}
