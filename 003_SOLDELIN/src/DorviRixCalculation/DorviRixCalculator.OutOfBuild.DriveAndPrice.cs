/*
 * Finishes a motor-drive result: it attaches the licensed motor drive and its electrical data,
 * sets the rotor speed, fills price and weight from the license provider's data, clears failed
 * results and checks the pressure drop. Each step takes the shared result data by ref and adds
 * problems to its message list through AddResultMessage. ValidateMotorDrive must assign the drive
 * before FillElectricalSpecifications runs, because without it the electrical values are skipped.
 * ProcessResultData may replace the result data before the limit checks run. Pressure warnings are
 * also raised as message events through CreateAndRaiseMessage.
 */
using System;
using System.Linq;
using System.Text;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using RotaryHeatExchange.Messages;

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        #region Private

        /// <summary>
        /// Assigns the licensed motor drive to the result configuration and fills its electrical component specifications.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        private void ValidateMotorDrive(ref DorviRixResultData resultData)
        {
            // The configuration is held in a local, so the changes below go to the object that
            // resultData refers to.
            EldaRiaResultConfiguration resultConfig = resultData.ResultConfiguration;

            // Leaves without any message when no drive is wanted, no drive type is set (NONE) or
            // no license provider exists.
            if (!resultConfig.IsMotorDrive)
            {
                return;
            }

            if (resultConfig.MotorDrive == null || resultConfig.MotorDrive.MotorDriveType == DorviRixMotorDriveType.NONE)
            {
                return;
            }

            if (LicenseProvider == null)
            {
                return;
            }

            // The license provider finds the drive from the input wheel and the requested drive;
            // null means the license has no such combination.
            var motorDrive = licenseProvider.GetMotorDrive(resultData.Input.Wheel, resultData.Input.MotorDrive);

            // If no drive is available list the available drive types.
            if (motorDrive == null)
            {
                var sb = new StringBuilder();
                // Builds a list such as "[STM][VSM]" of drive types allowed for this wheel
                // diameter and surface, so the error can offer choices.
                var availableMotorDrives = licenseProvider.GetAvailableMotorDriveTypes(resultConfig.Wheel.WheelDiameter, resultConfig.Wheel.WheelSurfaceType);
                if (availableMotorDrives.Length == 0)
                {
                    sb.Append("No motor drives available for this configuration!");
                }
                else
                {
                    foreach (var motorDriveType in availableMotorDrives)
                    {
                        sb.Append(String.Format("[{0}]", motorDriveType));
                    }
                }

                AddResultMessage(resultData, OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_WRONG_MOTOR_DRIVE_TYPE, new object[] { resultData.Input.MotorDrive.MotorDriveType, sb }));
                return;
            }

            // The resolved drive must be stored before FillElectricalSpecifications, which returns
            // early while it is null.
            resultConfig.MotorDrive.MotorDrive = motorDrive;

            var input = resultData.Input;
            if (input.HasMotorDrive)
            {
                // Copies the user's drive options that match the interface's properties onto the
                // result drive configuration.
                MappingHelpers.PropertyExtensions.CopyMatchingProperties<IEldaRiaResultMotorDriveConfiguration>(input.MotorDrive, resultConfig.MotorDrive);
            }

            FillElectricalSpecifications(ref resultConfig);
        }

        /// <summary>
        /// Checks whether the electrical component specification are set, creates them if needed and fills them.
        /// </summary>
        /// <param name="resultConfiguration">The result configuration.</param>
        private void FillElectricalSpecifications(ref EldaRiaResultConfiguration resultConfiguration)
        {
            EldaRiaElectricalComponentSpecifications specification;
            IEldaRiaElectricalComponentSpecifications electricalComponent;

            // The component and specification objects are created before the check on the resolved
            // drive, so they exist even when no electrical values get filled.
            if (resultConfiguration.MotorDrive == null)
            {
                return;
            }

            if (resultConfiguration.MotorDrive.ElectricalComponent == null)
            {
                resultConfiguration.MotorDrive.ElectricalComponent = new EldaRiaElectricalComponent();
            }

            if (resultConfiguration.MotorDrive.ElectricalComponent.ElectricalSpecifications == null)
            {
                resultConfiguration.MotorDrive.ElectricalComponent.ElectricalSpecifications = new EldaRiaElectricalComponentSpecifications();
            }

            if (resultConfiguration.MotorDrive.MotorDrive == null)
            {
                return;
            }

            electricalComponent = resultConfiguration.MotorDrive.ElectricalComponent.ElectricalSpecifications;
            var motorDriveType = resultConfiguration.MotorDrive.MotorDriveType;

            // STM and VSM values come from a lookup by drive code, and an unknown code leaves the
            // fields as they were. VSM3 and STM1 use fixed sets, and any other type gets nothing.
            if (motorDriveType == DorviRixMotorDriveType.STM || motorDriveType == DorviRixMotorDriveType.VSM)
            {
                if (SpecificationsByCode.TryGetValue(resultConfiguration.MotorDrive.MotorDrive.Code, out specification))
                {
                    electricalComponent.MaxPower = specification.MaxPower;
                    electricalComponent.MaxAmp = specification.MaxAmp;
                    electricalComponent.Voltage = specification.Voltage;
                }
            }
            else if (motorDriveType == DorviRixMotorDriveType.VSM3)
            {
                electricalComponent.MaxPower = HighPowerSpecifications.MaxPower;
                electricalComponent.MaxAmp = HighPowerSpecifications.MaxAmp;
                electricalComponent.Voltage = HighPowerSpecifications.Voltage;
            }
            else if (motorDriveType == DorviRixMotorDriveType.STM1)
            {
                electricalComponent.MaxPower = LowVoltageSpecifications.MaxPower;
                electricalComponent.MaxAmp = LowVoltageSpecifications.MaxAmp;
                electricalComponent.Voltage = LowVoltageSpecifications.Voltage;
            }

            // Delta connection runs last, so it overrides the voltage set for every drive type
            // with "3x230V".
            if (resultConfiguration.MotorDrive.IsDeltaConnection)
            {
                electricalComponent.Voltage = "3x230V";
            }
        }

        /// <summary>
        /// Sets the rotor speed depending on the wheel surface type.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        private void ApplyWheelSurfaceSetting(ref DorviRixResultData resultData)
        {
            // A SORPTION surface turns at 20 rpm and every other surface at 12 rpm.
            resultData.ResultConfiguration.RotorRpm = resultData.Input.Wheel.WheelSurfaceType.Equals(DorviRixWheelSurfaceType.SORPTION) ? 20f : 12f;
        }

        /// <summary>
        /// Calculates the price information.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        private void CalculatePriceInfo(ref DorviRixResultData resultData)
        {
            // Without a price configuration, a default with the default currency culture and a
            // coefficient of 0 is used, so the property copy below has a source.
            if (resultData.PriceConfiguration == null)
            {
                resultData.PriceConfiguration = new DorviRixInputPriceConfiguration
                {
                    CurrencyCultureInfo = EldaRiaConstants.DefaultCurrencyCultureInfo,
                    EuroToCurrencyCoefficient = 0
                };
            }

            resultData.PriceInfo = new DorviRixResultPriceInfo();
            // Copies the matching currency settings from the price configuration into a new price
            // info object.
            MappingHelpers.PropertyExtensions.CopyMatchingProperties<DorviRixResultPriceInfo>(resultData.PriceConfiguration, resultData.PriceInfo);

            // The license provider prices the public form of the result. Any message it returns
            // other than NONE is added to the result.
            var requestResult = GetOrCreateLicenseProvider().GetLicenceData(ConvertToPublicResult(resultData), out var message);

            if (message != null && message.Code != DorviRixMessageCode.NONE)
            {
                AddResultMessage(resultData, message);
            }

            // With no license data, the price and weight are both 0.
            if (requestResult == null)
            {
                resultData.PriceInfo.BasePrice = 0;
                resultData.TotalWeight = 0;
            }
            else
            {
                resultData.PriceInfo.BasePrice = requestResult.TotalPrice;
                resultData.TotalWeight = requestResult.Weight;

                // For wheels over 2500 the computed belt weight replaces the license weight
                // instead of being added to it.
                if (resultData.Input.Wheel.WheelDiameter > 2500)
                {
                    resultData.TotalWeight = CalculateWheelCorrection(resultData);
                }
            }

            // Invalid input keeps the price it was given. Only valid input that needs price
            // confirmation gets a base price of 0.
            if (!resultData.IsInputValid)
            {
                return;
            }

            if (!resultData.Input.IsPriceConfirmationNeeded)
            {
                return;
            }

            resultData.PriceInfo.BasePrice = 0;
        }

        private double CalculateWheelCorrection(DorviRixResultData resultData)
        {
            double oneMBelt;
            // Linear estimate from the wheel diameter: a diameter of 3000 gives 0.6548*3000-914.29
            // = 1050.11.
            oneMBelt = 0.6548 * resultData.Input.Wheel.WheelDiameter - 914.29;
            if (resultData.Input.Wheel.WaveHeight == DorviRixWheelWaveHeight.A20)
            {
                // An A20 wave height takes 5% off, so 1050.11 becomes about 997.60.
                oneMBelt = 0.95 * oneMBelt;
            }
            return oneMBelt;
        }

        /// <summary>
        /// Loads the license from the license provider.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        private void LoadLicence(ref DorviRixResultData resultData)
        {
            DorviRixOperationMessage message;
            // The message from the license provider is not used here, so any problem reported
            // while loading the license does not reach the result.
            resultData.License = LicenseProvider.Get(out message);
        }

        private void ResetResultData(ref DorviRixResultData resultData)
        {
            // Replaces the caller's result with an empty one and keeps only the same
            // OperationMessages list, so earlier errors survive. The ref parameter makes the
            // caller see the new object.
            resultData = new DorviRixResultData { OperationMessages = resultData.OperationMessages };
        }

        private void NoOperation()
        {
        }

        /// <summary>
        /// Creates a message without arguments.
        /// </summary>
        /// <param name="code">The message code.</param>
        /// <returns>The DorviRixOperationMessage object.</returns>
        private DorviRixOperationMessage CreateMessage(DorviRixMessageCode code)
        {
            // Passing null as the whole params array gives args a null value, so no arguments are
            // added.
            return CreateAndRaiseMessage(code, null);
        }

        /// <summary>
        /// Creates a message with arguments and raises the message sent event.
        /// </summary>
        /// <param name="code">The message code.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>The DorviRixOperationMessage object.</returns>
        private DorviRixOperationMessage CreateAndRaiseMessage(DorviRixMessageCode code, params object[] args)
        {
            // The explicit conversion builds the message from the code, and the arguments are
            // appended to it for formatting.
            var operationMessage = (DorviRixOperationMessage)code;
            if (args != null)
            {
                operationMessage.GetArgumentList().AddRange(args);
            }

            // Every message built here is also raised to MessageSent subscribers, in addition to
            // being returned.
            RaiseMessageSent(new MessageSentEventArgs(operationMessage));

            return operationMessage;
        }

        /// <summary>
        /// Resets faulty results and checks the pressure drop and velocity limits.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        private void ProcessResultData(ref DorviRixResultData resultData)
        {
            // Errors clear the result unless theoretical calculation is allowed. The pressure and
            // velocity checks then run on whichever data remains.
            if (!resultData.AllowTheoreticalCalculation && resultData.HasError)
            {
                ResetResultData(ref resultData);
            }

            CheckPressureDrop(ref resultData);
            CheckVelocityWarning(ref resultData);
        }

        private void CheckPressureDrop(ref DorviRixResultData resultData)
        {
            // The negated comparison also exits for NaN. At 275 or below no message is added, from
            // 275 up to 325 a warning is added, and above 325 an error is added, e.g. 300 gives a
            // warning and 330 an error.
            if (!(resultData.SPressureDrop > 275))
            {
                return;
            }

            if (resultData.SPressureDrop > 325)
            {
                var physicalQuantitiesProvider = PhysicalQuantitiesProvider;

                // The drop is rounded to two decimals, and it and the 325 limit are converted into
                // the provider's pressure unit for the message.
                var pressureDrop = physicalQuantitiesProvider.Calculate(physicalQuantitiesProvider.UnitSystem, physicalQuantitiesProvider.GetUnit(PhysicalQuantityType.Pressure), Math.Round(resultData.SPressureDrop, 2));
                var pressureLimit325 = physicalQuantitiesProvider.Calculate(physicalQuantitiesProvider.UnitSystem, physicalQuantitiesProvider.GetUnit(PhysicalQuantityType.Pressure), 325);

                AddResultMessage(resultData, OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_PRESSURE_DROP, new object[] { pressureDrop.CalculatedValue, pressureLimit325.CalculatedValue }));
                return;
            }

            var provider = PhysicalQuantitiesProvider;

            var pressureLimit275 = provider.Calculate(provider.UnitSystem, provider.GetUnit(PhysicalQuantityType.Pressure), 275);

            // The warning is added to the result and also raised as an event, while the error path
            // above only adds it to the result.
            AddResultMessage(resultData, OperationMessages.GetMessage(DorviRixMessageCode.REC_WARNING_PRESSURE_DROP, new object[] { pressureLimit275.CalculatedValue }));
            CreateAndRaiseMessage(DorviRixMessageCode.REC_WARNING_PRESSURE_DROP, new object[] { pressureLimit275.CalculatedValue });
        }

        #endregion // Private
    }
}
