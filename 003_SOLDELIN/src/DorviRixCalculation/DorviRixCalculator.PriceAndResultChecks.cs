/*
 * Completes a calculated result: it fills in the motor drive's electrical ratings, sets the rotor
 * speed, prices the unit through the licence provider, checks pressure-drop and face-velocity
 * limits, and copies airflow readings into the result. Most methods take the result by ref and
 * change it in place. ResetResultData is the one that swaps the caller's result for a new
 * instance. Warnings are added to the result's message list, and some are also raised as
 * MessageSent events through CreateMessageWithArgs.
 */
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using System;
using RotaryHeatExchange.Messages;

namespace DorviRixCalculation
{
	internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
	{
		/// <summary>
		/// Does nothing when there is no motor drive. Otherwise it first makes sure the component
		/// and its specifications object exist, so these empty objects stay attached even if the
		/// result drive then reads as null. Drive types other than CSM3, VSM3 and STM1 keep
		/// whatever specifications they already had.
		/// </summary>
		private void ApplyElectricalSpecifications(ref EldaRiaResultConfiguration configuration)
		{
			EldaRiaElectricalComponentSpecifications eldaRiaElectricalComponentSpecifications;
			if (configuration.MotorDrive == null)
			{
				return;
			}
			if (configuration.MotorDrive.Component == null)
			{
				configuration.MotorDrive.Component = new EldaRiaElectricalComponent();
			}
			if (configuration.MotorDrive.Component.ElectricalSpecifications == null)
			{
				configuration.MotorDrive.Component.ElectricalSpecifications = new EldaRiaElectricalComponentSpecifications();
			}
			if (ReadResultMotorDrive(configuration.MotorDrive) == null)
			{
				return;
			}
			IEldaRiaElectricalComponentSpecifications specifications = configuration.MotorDrive.Component.ElectricalSpecifications;
			DorviRixMotorDriveType dorviRixMotorDriveType = ReadMotorDriveType(configuration.MotorDrive);
			if (dorviRixMotorDriveType == DorviRixMotorDriveType.CSM3)
			{
				// CSM3 ratings are looked up by the drive code cast to string. An unknown code
				// leaves the specifications unchanged.
				if (SpecificationsByName.TryGetValue((string)ReadMotorDriveCode(ReadResultMotorDrive(configuration.MotorDrive)), out eldaRiaElectricalComponentSpecifications))
				{
					specifications.MaxPower = eldaRiaElectricalComponentSpecifications.MaxPower;
					WriteVoltage(specifications, eldaRiaElectricalComponentSpecifications.Voltage);
					specifications.MaxAmp = eldaRiaElectricalComponentSpecifications.MaxAmp;
				}
			}
			else if (dorviRixMotorDriveType == DorviRixMotorDriveType.VSM3)
			{
				specifications.MaxPower = ((EldaRiaElectricalComponentSpecifications)FallbackSpecifications).MaxPower;
				WriteVoltage(specifications, ((EldaRiaElectricalComponentSpecifications)FallbackSpecifications).Voltage);
				specifications.MaxAmp = ((EldaRiaElectricalComponentSpecifications)FallbackSpecifications).MaxAmp;
			}
			else if (dorviRixMotorDriveType == DorviRixMotorDriveType.STM1)
			{
				specifications.MaxPower = ((EldaRiaElectricalComponentSpecifications)DefaultSpecifications).MaxPower;
				WriteVoltage(specifications, ((EldaRiaElectricalComponentSpecifications)DefaultSpecifications).Voltage);
				specifications.MaxAmp = ((EldaRiaElectricalComponentSpecifications)DefaultSpecifications).MaxAmp;
			}
		}

		/// <summary>
		/// Writes a rotor speed of 20 into the result configuration for SORPTION wheel surfaces and
		/// 12 for every other surface.
		/// </summary>
		private void SetRotorSpeed(ref DorviRixResultData resultData)
		{
			object resultConfiguration = ReadResultConfiguration(resultData);
			DorviRixWheelSurfaceType wheelSurfaceType = GetWheelSurfaceType(GetWheel(resultData.InputConfiguration));
			WriteRotorRpm(resultConfiguration, wheelSurfaceType.Equals(DorviRixWheelSurfaceType.SORPTION) ? 20f : 12f);
		}

		/// <summary>
		/// The steps run in order: make sure a price configuration exists, seed the price info from
		/// it, ask the licence provider for totals, then adjust the base price and weight.
		/// </summary>
		private void CalculatePrice(ref DorviRixResultData resultData)
		{
			DorviRixOperationMessage fenlanixOperationMessage;
			if (resultData.PriceConfiguration == null)
			{
				// A missing price configuration is replaced by one with a Euro-to-currency
				// coefficient of 0.
				DorviRixInputPriceConfiguration priceConfiguration = new DorviRixInputPriceConfiguration();
				WriteCurrencyCulture(priceConfiguration, EldaRiaConstants.RheFileCultureInfo);
				priceConfiguration.EuroToCurrencyCoefficient = 0.0;
				WritePriceConfiguration(resultData, priceConfiguration);
			}
			WritePriceInfo(resultData, new DorviRixResultPriceInfo());
			// Copies the price configuration into the new price info before the licence request is
			// built from the result.
			ObjectExtension.Copy<DorviRixResultPriceInfo>(ReadPriceConfiguration(resultData), resultData.PriceInfo);
			DorviRixMResultData licenceRequest = Convert(resultData);
			Pricing.PriceItem priceTotals = GetLicenseProvider().GetLicenceData(licenceRequest, out fenlanixOperationMessage);
			if (fenlanixOperationMessage != null && !ReadOperationMessageCode(fenlanixOperationMessage).Equals(DorviRixMessageCode.NONE))
			{
				AppendOperationMessage(resultData, fenlanixOperationMessage);
			}
			if (priceTotals != null)
			{
				WriteBasePrice(ReadPriceInfo(resultData), ReadTotalPriceValue(priceTotals));
				WriteTotalWeight(resultData, ReadPriceItemWeight(priceTotals));
				// For wheels over 2500 in diameter, the weight from the price item is replaced by
				// the large-wheel formula.
				if (ReadWheelDiameter(GetWheel(GetInputConfiguration(resultData))) > 2500.0)
				{
					WriteTotalWeight(resultData, this.CalculateLargeWheelWeight(resultData));
				}
			}
			else
			{
				// Without a price item, both the base price and the total weight are set to zero.
				WriteBasePrice(ReadPriceInfo(resultData), 0.0);
				WriteTotalWeight(resultData, 0.0);
			}
			// When the input asks for price confirmation, a result with an input configuration
			// shows a base price of zero even if the licence lookup returned one.
			if (resultData.HasInputConfiguration() && ReadPriceConfirmationNeeded(GetInputConfiguration(resultData)))
			{
				WriteBasePrice(resultData.PriceInfo, 0.0);
			}
		}

		/// <summary>
		/// Linear in the wheel diameter. For example, a diameter of 3000 gives 0.6548 × 3000 −
		/// 914.29 = 1050.11, and an A20 wave height lowers that to 997.6045.
		/// </summary>
		private double CalculateLargeWheelWeight(DorviRixResultData resultData)
		{
			double weight = 0.6548 * ReadWheelDiameter(GetWheel(GetInputConfiguration(resultData))) - 914.29;
			if (((IEldaRiaInputConfiguration)GetInputConfiguration(resultData)).Wheel.WheelWaveHeight == DorviRixWheelWaveHeight.A20)
			{
				weight *= 0.95;
			}
			return weight;
		}

		private void LoadLicenceMessage(ref DorviRixResultData resultData)
		{
			DorviRixOperationMessage message;
			// Stores the provider's licence info on the result. The message from the provider is
			// not used.
			WriteLicenseInfo(resultData, this.LicenseProvider.Get(out message));
		}

		private void InitializeResultData(DorviRixInputData inputData, ref DorviRixResultData resultData)
		{
		}

		/// <summary>
		/// Swaps in a new result through the ref parameter. Only the OperationMessages list carries
		/// over from the old result.
		/// </summary>
		private void ResetResultData(ref DorviRixResultData resultData)
		{
			resultData = new DorviRixResultData
			{
				OperationMessages = resultData.OperationMessages
			};
		}

		private void ReserveResultSlot()
		{
		}

		/// <summary>
		/// Passes a null argument array, so no arguments are added to the message.
		/// </summary>
		private DorviRixOperationMessage CreateMessage(DorviRixMessageCode code)
		{
			return this.CreateMessageWithArgs(code, null);
		}

		/// <summary>
		/// Looks up the message for the code and appends any arguments to it. It raises MessageSent
		/// before returning the message.
		/// </summary>
		private DorviRixOperationMessage CreateMessageWithArgs(DorviRixMessageCode code, params object[] args)
		{
			DorviRixOperationMessage fenlanixOperationMessage = (DorviRixOperationMessage)LookupMessageText(code);
			if (args != null)
			{
				fenlanixOperationMessage.GetArgumentList().AddRange(args);
			}
			RaiseMessageSent(new MessageSentEventArgs(fenlanixOperationMessage));
			return fenlanixOperationMessage;
		}

		private void ValidateResultInputs(DorviRixInputData inputData, ref DorviRixResultData resultData)
		{
		}

		private void PrepareResultInputs(DorviRixInputData inputData, ref DorviRixResultData resultData)
		{
		}

		/// <summary>
		/// When theoretical calculation is not allowed and the result is an error, the result is
		/// reset first. Both limit checks run in every case, on whichever result object is current.
		/// </summary>
		private void CheckResultLimits(ref DorviRixResultData resultData)
		{
			if (!resultData.AllowTheoreticalCalculation)
			{
				if (ReadIsError(resultData))
				{
					this.ResetResultData(ref resultData);
				}
			}
			this.CheckPressureDrop(ref resultData);
			this.CheckVelocity(ref resultData);
		}

		/// <summary>
		/// A pressure drop of 275 or less adds nothing. Above 275 up to 325 adds a warning citing
		/// 275, so 300 warns. Above 325 adds an error with the actual value rounded to 2 decimals
		/// and the 325 limit, so 330 is an error. All values are converted from SI into the
		/// provider's pressure unit.
		/// </summary>
		private void CheckPressureDrop(ref DorviRixResultData resultData)
		{
			IPhysicalQuantitiesProvider provider;
			if (!(resultData.S_PressureDrop > 275.0))
			{
				return;
			}
			if (resultData.S_PressureDrop > 325.0)
			{
				provider = this.PhysicalQuantitiesProvider;
				PhysicalQuantity actualPressureDrop = provider.ConvertToPhysicalQuantity(provider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), provider.Get(PhysicalQuantityType.PRESSURE), Math.Round(resultData.S_PressureDrop, 2));
				PhysicalQuantity maximumPressureDrop = provider.ConvertToPhysicalQuantity(provider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), provider.Get(PhysicalQuantityType.PRESSURE), 325.0);
				AppendOperationMessage(resultData, OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_PRESSURE_DROP, new object[]
				{
					actualPressureDrop.ToString(),
					maximumPressureDrop.ToString()
				}));
				return;
			}
			provider = this.PhysicalQuantitiesProvider;
			PhysicalQuantity recommendedPressureDrop = provider.ConvertToPhysicalQuantity(provider.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), provider.Get(PhysicalQuantityType.PRESSURE), 275.0);
			AppendOperationMessage(resultData, OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_PRESSURE_DROP, new object[]
			{
				recommendedPressureDrop.ToString()
			}));
			// The warning is also raised as a MessageSent event, and the returned message is
			// discarded. The error branch above raises no event.
			this.CreateMessageWithArgs(DorviRixMessageCode.REC_WARNING_PRESSURE_DROP, new object[]
			{
				recommendedPressureDrop.ToString()
			});
		}

		private void CheckVelocity(ref DorviRixResultData resultData)
		{
			// A single warning covers both sides: it fires if either the supply or the exhaust
			// face velocity is below 0.8 m/s in SI.
			if (ReadSupplyVelocityFace(resultData) < 0.8 || resultData.E_VelocityFace < 0.8)
			{
				IPhysicalQuantitiesProvider provider = this.PhysicalQuantitiesProvider;
				// Converts the 0.8 m/s threshold from SI into the provider's speed unit before
				// putting it into the message.
				PhysicalQuantity minimumVelocity = provider.ConvertToPhysicalQuantity(provider.Get(PhysicalQuantityType.SPEED, PhysicalQuantitiesSystem.SI), provider.Get(PhysicalQuantityType.SPEED), 0.8);
				resultData.AddMessage(OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_VELOCITY, new object[]
				{
					minimumVelocity.ToString()
				}));
				this.CreateMessageWithArgs(DorviRixMessageCode.REC_WARNING_VELOCITY, new object[]
				{
					minimumVelocity.ToString()
				});
			}
		}

		/// <summary>
		/// Writes the value of the polynomial evaluated at the result's pressure difference.
		/// </summary>
		private void CalculateOacf(ref DorviRixResultData resultData)
		{
			WriteOacf(resultData, EvaluatePolynomial(ReadPressureDifference(resultData)));
		}

		/// <summary>
		/// Copies face velocities and massflows from the supply and exhaust readings, computes
		/// pressure drops, then derives the supply temperature efficiency.
		/// </summary>
		private void ApplyAirflowValues(ref DorviRixResultData resultData, DorviRixMeasurements.RheologyReading supplyAirflow, DorviRixMeasurements.RheologyReading exhaustAirflow)
		{
			WriteSupplyVelocityStandardAirflow(resultData, ReadVelocityFaceStandardAirflow(supplyAirflow));
			WriteSupplyVelocityActualAirflow(resultData, ReadVelocityFaceActualAirflow(supplyAirflow));
			WriteSupplyMassflow(resultData, ReadMassflow(supplyAirflow));
			WriteExhaustVelocityStandardAirflow(resultData, ReadVelocityFaceStandardAirflow(exhaustAirflow));
			resultData.E_VelocityFaceActualAirflow = ReadVelocityFaceActualAirflow(exhaustAirflow);
			WriteExhaustMassflow(resultData, ReadMassflow(exhaustAirflow));
			// Runs after the massflows are written and before the face velocities are set from the
			// standard-airflow readings.
			CalculatePressureDrops(ref resultData);
			WriteSupplyVelocityFace(resultData, ReadVelocityFaceStandardAirflow(supplyAirflow));
			resultData.E_VelocityFace = ReadVelocityFaceStandardAirflow(exhaustAirflow);
			// The curve value is divided by the mean of 1 and the supply-to-exhaust massflow
			// ratio. For example, a ratio of 1.2 gives a divisor of 1.1. An exhaust massflow of
			// zero makes this division by zero.
			WriteSupplyTemperatureEfficiency(resultData, EvaluateTemperatureEfficiencyCurve(ref resultData, ReadSupplyVelocityFace(resultData)) / ((1.0 + ReadSupplyMassflow(resultData) / resultData.E_Massflow) / 2.0));
			// Caps the efficiency at 95, so a computed 97.3 is stored as 95.
			resultData.S_TemperatureEfficiency = Math.Min(ReadSupplyTemperatureEfficiency(resultData), 95.0);
		}

		/// <summary>
		/// Copies standard and actual airflow from each reading into the matching supply and
		/// exhaust fields.
		/// </summary>
		private void ApplyAirflows(ref DorviRixResultData resultData, DorviRixMeasurements.RheologyReading supplyAirflow, DorviRixMeasurements.RheologyReading exhaustAirflow)
		{
			resultData.S_Airflow = ReadStandardAirflow(supplyAirflow);
			resultData.S_ActualAirflow = ReadActualAirflow(supplyAirflow);
			WriteExhaustAirflow(resultData, ReadStandardAirflow(exhaustAirflow));
			resultData.E_ActualAirflow = ReadActualAirflow(exhaustAirflow);
		}
	}
}
