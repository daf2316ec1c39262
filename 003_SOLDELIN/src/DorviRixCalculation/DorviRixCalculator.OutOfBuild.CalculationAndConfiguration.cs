/*
 * Turns validated input data into a result by running a fixed series of steps that each receive
 * the same DorviRixResultData by ref and change it in place. The run stops early when validation
 * reports CanNotBeFindWheel and theoretical calculation is not allowed. The atmospheric step
 * converts mass flows to air flows, replaces zero humidities, and derives barometric pressure from
 * altitude with the standard atmosphere formula: 0 m gives 101325 Pa, and 1000 m gives 101325 × (1
 * − 1000/44329)^5.255876 ≈ 89874 Pa. The configuration step copies the input configuration into a
 * new result configuration, fills casing and motor drive defaults, and then uses the configuration
 * type to pick the method that computes wheel or casing geometry.
 */
#region Usings

using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using MappingHelpers;
using System;
using System.Linq;

#endregion Usings

namespace DorviRixCalculation {

    #region DorviRixCalculator

    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests {

        #region Calculation - Methods (private)

        #region Calculation - Basic - Calculate

        /// <summary>
        /// Calculate outlet data from inlet data.
        /// <para>(Austrittsdaten aus Eintrittsdaten berechnen)</para>
        /// </summary>
        /// <param name="dorviRixInputData">Data object with all necessary inlet data. (Datenobjekt mit allen notwendigen Eintrittsdaten.)</param>
        /// <returns>Calculated result data object. (Berechnetes Ergebnisdatenobjekt.)</returns>
        private DorviRixResultData Calculate2(DorviRixInputData dorviRixInputData) {
            // Create operation messages
            DorviRixOperationMessage[] messages = this.ValidateInputData(dorviRixInputData);

            // Create result data
            DorviRixResultData result = this.BuildInternalResult(dorviRixInputData);

            // Add operation messages to the result
            result.OperationMessages = messages;
            // When the wheel could not be found and theoretical calculation is off, the result
            // goes back with only the built data and the validation messages, and none of the
            // steps below runs.
            if (!result.AllowTheoreticalCalculation && result.OperationMessages.Any(x => x.Type == DorviRixOperationMessageType.CanNotBeFindWheel)) {
                return result;
            }

            // These steps run in this fixed order on one result object. BuildConfigurations
            // creates a new ResultConfiguration each time, so anything set on it before that call
            // is replaced.
            this.ApplyAtmosphericCorrection(ref result);
            this.BuildConfigurations(ref result);
            this.ValidateMotorDrive(ref result);
            this.ApplyWheelSurfaceSetting(ref result);
            this.CalculatePriceInfo(ref result);
            this.LoadLicence(ref result);

            // The same check runs again after the configuration, pricing and licence steps. If a
            // CanNotBeFindWheel message is in OperationMessages at this point, the method returns
            // before energy efficiency, performance and post-processing.
            if (!result.AllowTheoreticalCalculation && result.OperationMessages.Any(x => x.Type == DorviRixOperationMessageType.CanNotBeFindWheel)) {
                return result;
            }

            // Energy efficiency applies only to RHX wheels and must run before
            // CalculatePerformance, which uses its output. The cast throws if InputConfiguration
            // does not implement IEldaRiaInputConfiguration.
            if (((IEldaRiaInputConfiguration)result.InputConfiguration).Wheel.WheelType == DorviRixWheelType.RHX) {
                this.ApplyEnergyEfficiency(ref result);
            }

            // Performance runs after the optional energy efficiency step, and ProcessResultData
            // runs after performance.
            this.CalculatePerformance(ref result);
            this.ProcessResultData(ref result);

            // The OACF correction is optional, is requested on the input data rather than the
            // result, and is the last change made to the processed result.
            if (dorviRixInputData.UseOacfCorrection) {
                this.ApplyOacfCorrection(ref result);
            }
            return result;
        }

        /// <summary>
        /// Calculate airflow, humidity defaults and barometric pressure.
        /// <para>(Luftvolumenstrom, Feuchte-Standardwerte und Luftdruck berechnen)</para>
        /// </summary>
        /// <param name="dorviRixCalculationData">Calculation data. (Berechnungsdaten.)</param>
        private void ApplyAtmosphericCorrection(ref DorviRixResultData dorviRixCalculationData) {
            // With mass flow input, both the supply (S_) and extract (E_) mass flows become air
            // flows. Without it, the air flow values already on the result are left as they are.
            if (dorviRixCalculationData.IsMassflow) {
                // S_Massflow (m3/s)
                PhysicalQuantity airFlow = ConvertMassflowToAirlfow(dorviRixCalculationData.S_Massflow);

                // E_Massflow (m3/s)
                PhysicalQuantity airFlowOut = ConvertMassflowToAirlfow(dorviRixCalculationData.E_Massflow);

                // Both air flows are converted to the unit represented by
                // InstanceHolder056.Instance, so S_Airflow and E_Airflow end up in that unit.
                dorviRixCalculationData.S_Airflow = InstanceHolder056.Convert(airFlow, InstanceHolder056.Instance);
                dorviRixCalculationData.E_Airflow = InstanceHolder056.Convert(airFlowOut, InstanceHolder056.Instance);
            }

            Double relativeHumidity = dorviRixCalculationData.S_RelativeHumidity;
            // Only an exact zero is replaced with 0.0001. Negative values and small nonzero values
            // pass through unchanged. The supply and extract humidities are checked separately.
            if (relativeHumidity.Equals(0d)) {
                dorviRixCalculationData.S_RelativeHumidity = 0.0001f;
            }

            relativeHumidity = dorviRixCalculationData.E_RelativeHumidity;
            if (relativeHumidity.Equals(0d)) {
                dorviRixCalculationData.E_RelativeHumidity = 0.0001f;
            }

            // Barometric pressure (Pa)
            dorviRixCalculationData.BarometricPressure = 101325d * Math.Pow(1d - dorviRixCalculationData.HeightAboveSeaLevel / 44329d, 5.255876);
        }

        /// <summary>
        /// Calculate result rotary configuration.
        /// <para>(Ergebnis-Drehwerksauslegung berechnen)</para>
        /// </summary>
        /// <param name="dorviRixCalculationData">Calculation data. (Berechnungsdaten.)</param>
        private void BuildConfigurations(ref DorviRixResultData dorviRixCalculationData) {
            // The cast throws InvalidCastException if InputConfiguration does not implement
            // IEldaRiaInputConfiguration.
            IEldaRiaInputConfiguration data = (IEldaRiaInputConfiguration)dorviRixCalculationData.InputConfiguration;
            DorviRixResultWheelConfiguration wheelConfiguration = new DorviRixResultWheelConfiguration(PhysicalQuantitiesProvider);

            dorviRixCalculationData.ResultConfiguration = new EldaRiaResultConfiguration();
            // Properties with matching names are copied from the input configuration into the new
            // result configuration. The wheel is then copied into its own result wheel object, so
            // the result does not hold the input wheel object.
            PropertyExtensions.CopyMatchingProperties(dorviRixCalculationData.InputConfiguration, dorviRixCalculationData.ResultConfiguration);
            dorviRixCalculationData.ResultConfiguration.Wheel = PropertyExtensions.CopyMatchingProperties(data.Wheel, wheelConfiguration);

            // Without a casing, the casing type is set to WithoutCasing and the motor drive to
            // None, and the method returns before any geometry is calculated.
            if (!data.IsCasing) {
                EldaRiaResultConfiguration resultConfiguration = dorviRixCalculationData.ResultConfiguration;
                DorviRixResultCasingConfiguration withoutCasing = new DorviRixResultCasingConfiguration(PhysicalQuantitiesProvider) {
                    Type = DorviRixCasingType.WithoutCasing,
                };
                resultConfiguration.Casing = withoutCasing;
                dorviRixCalculationData.ResultConfiguration.MotorDrive = new EldaRiaResultMotorDriveConfiguration {
                    Type = DorviRixMotorDriveType.None,
                };
                return;
            }

            DorviRixResultCasingConfiguration casingConfiguration = new DorviRixResultCasingConfiguration(PhysicalQuantitiesProvider);
            EldaRiaResultMotorDriveConfiguration motorDrive = new EldaRiaResultMotorDriveConfiguration();

            dorviRixCalculationData.ResultConfiguration.Casing = PropertyExtensions.CopyMatchingProperties(data.Casing, casingConfiguration);
            // With a casing but no motor drive selected, the default is a CSM3 drive mounted on
            // side DMMS1.
            if (data.IsMotorDrive) {
                // Set motor configuration
                dorviRixCalculationData.ResultConfiguration.MotorDrive = PropertyExtensions.CopyMatchingProperties(data.MotorDrive, motorDrive);
            } else {
                dorviRixCalculationData.ResultConfiguration.MotorDrive = new EldaRiaResultMotorDriveConfiguration {
                    Type = DorviRixMotorDriveType.CSM3,
                    MotorDriveMountingSide = DorviRixMotorDriveMountingSide.DMMS1,
                };
            }

            // When the casing type is None, the copied casing and motor drive values stay and no
            // geometry is calculated.
            if ((DorviRixCasingType)data.Casing.Type == DorviRixCasingType.None) {
                return;
            }

            // None keeps the copied values, and any other enum value outside the four cases throws
            // ArgumentOutOfRangeException.
            switch (data.ConfigurationType) {
                case DorviRixRotaryConfigurationType.None:
                    break;

                case DorviRixRotaryConfigurationType.ByWheel:
                    this.UpdateWheelDimensions(ref dorviRixCalculationData);
                    break;

                case DorviRixRotaryConfigurationType.ByCasing:
                    this.UpdateCasingDimensions(ref dorviRixCalculationData);
                    break;

                case DorviRixRotaryConfigurationType.Manual:
                    this.ComputeCasingGeometry(ref dorviRixCalculationData);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Calculate result rotary configuration from casing configuration.
        /// <para>(Ergebnis-Drehwerksauslegung aus Gehäusedaten berechnen)</para>
        /// </summary>
        /// <param name="dorviRixCalculationData">Calculation data. (Berechnungsdaten.)</param>
        private void UpdateCasingDimensions(ref DorviRixResultData dorviRixCalculationData) {
            // IsCasing here is read from the result configuration, which took its value from the
            // input during the property copy.
            if (!dorviRixCalculationData.ResultConfiguration.IsCasing) {
                return;
            }

            IEldaRiaInputConfiguration inputConfiguration = (IEldaRiaInputConfiguration)dorviRixCalculationData.InputConfiguration;
            EldaRiaResultConfiguration resultConfiguration = dorviRixCalculationData.ResultConfiguration;
            IEldaRiaInputCasingConfiguration inputCasingData = (IEldaRiaInputCasingConfiguration)inputConfiguration.Casing;
            IDorviRixResultWheelConfiguration resultWheelConfiguration = (IDorviRixResultWheelConfiguration)resultConfiguration.Wheel;
            IDorviRixResultCasingConfiguration resultCasingConfiguration = (IDorviRixResultCasingConfiguration)resultConfiguration.Casing;

            // The margin between wheel and casing comes from the casing's short side, the result
            // wheel surface type and the motor drive type chosen in the input.
            resultCasingConfiguration.WheelCasingDifference = this.CalculateDefaultCasingMargin(inputCasingData.ShortSide,
                resultWheelConfiguration.WheelSurfaceType, inputConfiguration.MotorDrive.Type);

            // The wheel diameter is whatever fits inside the short side after the margin. For
            // example, a short side of 1000 with a margin of 50 gives a diameter of 950.
            resultWheelConfiguration.WheelDiameter = inputCasingData.ShortSide - resultCasingConfiguration.WheelCasingDifference;

            double wheelWidth = resultWheelConfiguration.WheelWidth.GetProductOptionValue<double>();

            // The casing length is the wheel width plus a height allowance looked up for the new
            // diameter, so it follows the diameter calculated just above.
            resultCasingConfiguration.CasingLength = wheelWidth + EldaRiaConstants.GetCasingHeightByDiameter(resultWheelConfiguration.WheelDiameter);
        }

        /// <summary>
        /// Calculate result rotary configuration from wheel configuration.
        /// <para>(Ergebnis-Drehwerksauslegung aus Laufraddaten berechnen)</para>
        /// </summary>
        /// <param name="dorviRixCalculationData">Calculation data. (Berechnungsdaten.)</param>
        private void UpdateWheelDimensions(ref DorviRixResultData dorviRixCalculationData) {
            EldaRiaResultConfiguration resultConfiguration = dorviRixCalculationData.ResultConfiguration;
            IEldaRiaInputWheelConfiguration inputWheelConfiguration = (IEldaRiaInputWheelConfiguration)((IEldaRiaInputConfiguration)dorviRixCalculationData.InputConfiguration).Wheel;
            IDorviRixResultCasingConfiguration resultCasingConfiguration = (IDorviRixResultCasingConfiguration)resultConfiguration.Casing;

            double wheelWidth = inputWheelConfiguration.WheelWidth.GetProductOptionValue<double>();

            // The margin is looked up from the input wheel diameter and surface type. The motor
            // drive type comes from the result configuration, which can be the CSM3 default set
            // when no motor drive was selected.
            resultCasingConfiguration.WheelCasingDifference = EldaRiaConstants.GetCasingMarginByShorterSide(inputWheelConfiguration.WheelDiameter,
                inputWheelConfiguration.WheelSurfaceType, resultConfiguration.MotorDrive.Type);

            // The casing is square: width and height are both diameter plus margin. For example, a
            // diameter of 900 with a margin of 60 gives 960 × 960.
            resultCasingConfiguration.CasingWidth = inputWheelConfiguration.WheelDiameter + resultCasingConfiguration.WheelCasingDifference;
            resultCasingConfiguration.CasingHeight = inputWheelConfiguration.WheelDiameter + resultCasingConfiguration.WheelCasingDifference;
            // The length is the wheel width plus a correction that depends on the wheel diameter.
            resultCasingConfiguration.CasingLength = wheelWidth + this.CalculateRotaryCorrection(inputWheelConfiguration.WheelDiameter);
        }

        /// <summary>
        /// Calculate result casing geometry for a manual configuration.
        /// <para>(Ergebnis-Gehäusegeometrie für manuelle Auslegung berechnen)</para>
        /// </summary>
        /// <param name="dorviRixCalculationData">Calculation data. (Berechnungsdaten.)</param>
        private void ComputeCasingGeometry(ref DorviRixResultData dorviRixCalculationData) {
            EldaRiaResultConfiguration resultConfiguration = dorviRixCalculationData.ResultConfiguration;
            IDorviRixResultWheelConfiguration wheelConfiguration = (IDorviRixResultWheelConfiguration)resultConfiguration.Wheel;
            IDorviRixResultCasingConfiguration casingConfiguration = (IDorviRixResultCasingConfiguration)resultConfiguration.Casing;
            IEldaRiaInputConfiguration inputConfiguration = (IEldaRiaInputConfiguration)dorviRixCalculationData.InputConfiguration;

            // The smallest side the casing may have is the wheel diameter plus a factor based on
            // diameter, surface type and input motor drive type.
            double casingSide = wheelConfiguration.WheelDiameter + this.CalculateRotaryFactor(wheelConfiguration.WheelDiameter,
                wheelConfiguration.WheelSurfaceType, inputConfiguration.MotorDrive.Type);

            // Width and height entered by the user are only raised to that minimum side and are
            // never lowered.
            if (casingConfiguration.CasingWidth < casingSide) {
                casingConfiguration.CasingWidth = casingSide;
            }
            if (casingConfiguration.CasingHeight < casingSide) {
                casingConfiguration.CasingHeight = casingSide;
            }

            // Casting through object lets this line compile. At run time it works only if the
            // wheel object is an EldaRiaInputWheelConfiguration; otherwise it throws
            // InvalidCastException.
            EldaRiaInputWheelConfiguration wheelWidthConfiguration = (EldaRiaInputWheelConfiguration)(object)wheelConfiguration;
            // The casing length is kept between wheel width + 90 and wheel width + 250.
            double minimumCasingLength = wheelWidthConfiguration.WheelWidthValue + 90d;
            double maximumCasingLength = wheelWidthConfiguration.WheelWidthValue + 250d;

            // Wheels up to 1200 in diameter also need a length of at least 276. For example, a
            // width of 150 gives a range of 276–400: a length of 200 becomes 276, 300 stays, and
            // 450 becomes 400.
            if (wheelConfiguration.WheelDiameter <= 1200d) {
                minimumCasingLength = Math.Max(minimumCasingLength, 276d);
            }

            if (casingConfiguration.CasingLength < minimumCasingLength) {
                casingConfiguration.CasingLength = minimumCasingLength;
            } else if (casingConfiguration.CasingLength > maximumCasingLength) {
                casingConfiguration.CasingLength = maximumCasingLength;
            }

            // The stored margin is the larger of the width and height excess over the diameter.
            // For example, width 1000, height 1050 and diameter 950 give a margin of 100.
            casingConfiguration.WheelCasingDifference = Math.Max(casingConfiguration.CasingWidth - wheelConfiguration.WheelDiameter,
                casingConfiguration.CasingHeight - wheelConfiguration.WheelDiameter);
        }

        #endregion Calculation - Basic - Calculate

        #endregion Calculation - Methods (private)
    }

    #endregion DorviRixCalculator
}
