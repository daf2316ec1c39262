/*
 * Turns calculator input into a result record: it validates the input, maps it into a result and
 * attaches the validation messages. It stops there when an error message is present and
 * theoretical calculation is not allowed. Otherwise it runs a fixed chain of steps that all change
 * the same result: atmospheric conditions, result configuration and casing sizing, motor drive,
 * rotor speed, price and licence message. The wheel type and season then pick the performance
 * step, RHE wheels get energy efficiency and OACF handling, and product code, limit checks and the
 * optional OACF correction close the run.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.License;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using System;
using System.Linq;
using System.Text;
using RotaryHeatExchange.Messages;

namespace DorviRixCalculation
{
	internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
	{
		private DorviRixResultData CalculateResultData(DorviRixInputData input, bool setEnergyEfficiency = true)
		{
			DorviRixOperationMessage[] messages;
			DorviRixResultData resultData;
			DorviRixWheelType wheelType;
			DorviRixSeason season;

			messages = this.Validate(input);
			resultData = this.MapInputToResult(input);
			resultData.OperationMessages = messages;

			// Errors end the run only when theoretical calculation is not allowed. When it is
			// allowed, every step below runs even on input that failed validation.
			if (!ReadTheoreticalCalculationAllowed(resultData) && resultData.OperationMessages.Any(DelegateCache.Instance.IsErrorMessage)){
				return resultData;
			}

			this.SetAtmosphericConditions(ref resultData);
			// Builds the result configuration that SelectMotorDrive and the casing sizing read. It
			// therefore has to run before them.
			this.BuildResultConfiguration(ref resultData);
			this.SelectMotorDrive(ref resultData);
			this.SetRotorSpeed(ref resultData);
			this.CalculatePrice(ref resultData);
			this.LoadLicenceMessage(ref resultData);

			wheelType = resultData.InputConfiguration.Wheel.WheelType;
			// RHX wheels go straight to FinalizeResult. RHE wheels split by season, and a season
			// other than WINTER or SUMMER leaves no performance step run here.
			if (wheelType == DorviRixWheelType.RHX){
				this.FinalizeResult(ref resultData);
			}
			else if (wheelType == DorviRixWheelType.RHE){
				season = GetSeason(resultData);
				if (season == DorviRixSeason.WINTER){
					this.CalculateResults(ref resultData);
				}
				else if (season == DorviRixSeason.SUMMER){
					this.CalculatePsychrometrics(ref resultData);
				}
			}

			// The OACF update runs for every RHE wheel, while the energy efficiency is set only when
			// setEnergyEfficiency is true.
			if (resultData.InputConfiguration.Wheel.WheelType == DorviRixWheelType.RHE){
				if (setEnergyEfficiency){
					this.SetEnergyEfficiencyAndClass(ref resultData);
				}
				this.CalculateOacf(ref resultData);
			}

			// Runs whatever the wheel type, so it sees the output of whichever performance step
			// ran above.
			this.BuildProductCode(ref resultData);
			this.CheckResultLimits(ref resultData);

			// The flag is read from the raw input, not the result. The correction comes after
			// CheckResultLimits, so the limits are checked on uncorrected values.
			if (input.UseOACFCorrection){
				this.ApplyOacfCorrection(ref resultData);
			}

			return resultData;
		}


		private void SetAtmosphericConditions(ref DorviRixResultData data)
		{
			PhysicalQuantity myVolumeflow;
			double myRelativeHumidity;
			PhysicalQuantity myExhaustVolumeflow;

			// In massflow mode the supply and exhaust airflows are overwritten with values
			// converted from the massflows, replacing any airflow already in the data.
			if (ReadMassflowMode(data)){
				myVolumeflow = this.ConvertMassflowToAirlfow(ReadSupplyMassflow(data));
				myExhaustVolumeflow = this.ConvertMassflowToAirlfow(data.E_Massflow);
				WriteSupplyAirflow(data, myVolumeflow.Value);
				WriteExhaustAirflow(data, myExhaustVolumeflow.Value);
			}

			myRelativeHumidity = ReadSupplyRelativeHumidity(data);
			// Only an exact 0.0 is replaced by 0.0001, so later steps get a strictly positive
			// humidity. A tiny nonzero value such as 0.00001 passes unchanged.
			if (myRelativeHumidity.Equals(0.0)){
				data.S_RelativeHumidity = 0.0001f;
			}

			myRelativeHumidity = ReadExhaustRelativeHumidity(data);
			if (myRelativeHumidity.Equals(0.0)){
				data.E_RelativeHumidity = 0.0001f;
			}

			// Standard-atmosphere formula with altitude in metres and pressure in pascals.
			// Altitude 0 gives 101325, and 1000 gives 101325 * 0.97744^5.2559 ≈ 89870. Above 44329
			// the base turns negative and Math.Pow returns NaN.
			WriteBarometricPressure(data, 101325.0 * 
				Math.Pow(1 - ReadAltitude(data) / 44329.0, 5.255876));
		}


		private void BuildResultConfiguration(ref DorviRixResultData data)
		{
			IEldaRiaInputConfiguration myInputConfiguration;
			DorviRixResultWheelConfiguration myResultWheelConfiguration;
			DorviRixResultCasingConfiguration myResultCasingConfiguration;
			EldaRiaResultMotorDriveConfiguration myResultMotorDriveConfiguration;
			DorviRixRotaryConfigurationType E_CalculationType;

			myInputConfiguration = data.InputConfiguration;

			myResultWheelConfiguration = new DorviRixResultWheelConfiguration(this.PhysicalQuantitiesProvider);

			// A new result configuration gets the input configuration copied into it. Its wheel is
			// then set from the input wheel's Copy into a fresh result wheel, which the sizing
			// methods below write to.
			WriteResultConfiguration(data, new EldaRiaResultConfiguration());
			data.InputConfiguration.Copy(data.ResultConfiguration);

			((EldaRiaResultConfiguration)ReadResultConfiguration(data)).Wheel = GetWheel(data.InputConfiguration).Copy(myResultWheelConfiguration);

			// Without a casing, the result gets a WithoutCasing casing and a drive of type None,
			// whatever the input drive settings are.
			if (!(myInputConfiguration.IsCasing)){
				myResultCasingConfiguration = new DorviRixResultCasingConfiguration(this.PhysicalQuantitiesProvider);
				WriteCasingType(myResultCasingConfiguration, DorviRixCasingType.WithoutCasing);
				WriteResultCasingConfig(data.ResultConfiguration, myResultCasingConfiguration);

				myResultMotorDriveConfiguration = new EldaRiaResultMotorDriveConfiguration();
				WriteMotorDriveType(myResultMotorDriveConfiguration, DorviRixMotorDriveType.None);
				WriteInputMotorDriveConfig(ReadResultConfiguration(data), myResultMotorDriveConfiguration);
			}
			else{
				myResultCasingConfiguration = new DorviRixResultCasingConfiguration(this.PhysicalQuantitiesProvider);

				myResultMotorDriveConfiguration = new EldaRiaResultMotorDriveConfiguration();
				WriteResultCasingConfig(ReadResultConfiguration(data), ReadInputCasingConfig(myInputConfiguration).Copy(myResultCasingConfiguration));

				if (myInputConfiguration.IsMotorDrive){
					WriteResultMotorDriveConfig(ReadResultConfiguration(data), myInputConfiguration.MotorDrive.Copy(myResultMotorDriveConfiguration));
				}
				else{
					// A casing with no motor drive in the input falls back to a CSM3 drive mounted
					// on side DMMS1.
					myResultMotorDriveConfiguration.MotorDriveType = DorviRixMotorDriveType.CSM3;
					myResultMotorDriveConfiguration.DorviRixMotorDriveMountingSide = DorviRixMotorDriveMountingSide.DMMS1;
					WriteInputMotorDriveConfig(ReadResultConfiguration(data), myResultMotorDriveConfiguration);
				}
			}

			E_CalculationType = myInputConfiguration.ConfigurationType;
			// The configuration type decides which sizes are derived from which. None leaves the
			// copied values as they are, and an undefined enum value throws.
			switch (E_CalculationType){
				case DorviRixRotaryConfigurationType.None:
					break;
				case DorviRixRotaryConfigurationType.ByWheel:
					CalculateWheelCasing(ref data);
					break;
				case DorviRixRotaryConfigurationType.ByCasing:
					CalculateCasingDimensions(ref data);
					break;
				case DorviRixRotaryConfigurationType.Manual:
					CalculateCasingSize(ref data);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}


		/// <summary>
		/// ByCasing: the wheel diameter is the casing short side minus the default wheel-casing
		/// difference for that side. The casing length is the wheel width plus a diameter-dependent
		/// term. Nothing changes when the result has no casing.
		/// </summary>
		private void CalculateCasingDimensions(ref DorviRixResultData data)
		{
			EldaRiaResultConfiguration myResultConfiguration;
			IEldaRiaInputCasingConfiguration myInputCasing;
			IDorviRixResultCasingConfiguration myResultCasing;
			double myWheelWidth;
			IDorviRixResultWheelConfiguration myResultWheel;

			if (!ReadIsCasingFlag(ReadResultConfiguration(data))){
				return;
			}

			myResultConfiguration = data.ResultConfiguration;

			myInputCasing = data.InputConfiguration.Casing;
			myResultWheel = (IDorviRixResultWheelConfiguration)ReadResultWheelConfig(myResultConfiguration);
			myResultCasing = (IDorviRixResultCasingConfiguration)ReadResultCasingConfig(myResultConfiguration);

			WriteWheelCasingDifference(myResultCasing, ComputeDefaultCasingDifference(ReadCasingShortSide(myInputCasing)));
			WriteWheelDiameter(myResultWheel, ReadCasingShortSide(myInputCasing) - ReadWheelCasingDifference(myResultCasing));
			myWheelWidth = ReadWheelWidth(myResultWheel).GetProductOptionValue<double>();
			WriteCasingLength(myResultCasing, myWheelWidth + ComputeRotaryScale(myResultWheel.WheelDiameter));
		}


		/// <summary>
		/// ByWheel: the casing is sized from the input wheel. Width and height both equal the
		/// diameter plus the default difference, which makes the casing square, and the length is
		/// the wheel width plus the diameter-dependent term.
		/// </summary>
		private void CalculateWheelCasing(ref DorviRixResultData data)
		{
			IEldaRiaInputWheelConfiguration myWheelConfiguration;
			IDorviRixResultCasingConfiguration myResultCasing;
			double myWheelWidth;
			EldaRiaResultConfiguration myResultConfiguration;

			myWheelConfiguration = data.InputConfiguration.Wheel;
			myResultConfiguration = data.ResultConfiguration;
			myResultCasing = myResultConfiguration.Casing;

			myWheelWidth = ReadWheelWidth(myWheelConfiguration).GetProductOptionValue<double>();
			myResultCasing.WheelCasingDifference = ComputeDefaultCasingDifference(myWheelConfiguration.WheelDiameter);
			WriteCasingWidth(myResultCasing, ReadWheelDiameter(myWheelConfiguration) + myResultCasing.WheelCasingDifference);
			myResultCasing.CasingHeight = myWheelConfiguration.WheelDiameter + myResultCasing.WheelCasingDifference;
			WriteCasingLength(myResultCasing, myWheelWidth + ComputeRotaryScale(myWheelConfiguration.WheelDiameter));
		}


		/// <summary>
		/// Manual: user casing sizes are only corrected to fit the wheel. Example with diameter
		/// 1000 and width 200: width and height must be at least 1050, and length must lie in
		/// 290..450. A 1000 x 1100 casing of length 500 becomes 1050 x 1100 with length 450, giving
		/// a difference of max(50, 100) = 100.
		/// </summary>
		private void CalculateCasingSize(ref DorviRixResultData data)
		{
			IDorviRixResultWheelConfiguration myResultWheel;
			IDorviRixResultCasingConfiguration myResultCasing;
			double myMinWidth;
			double myMinLength;
			double myMaxLength;

			myResultWheel = ((EldaRiaResultConfiguration)ReadResultConfiguration(data)).Wheel;
			myResultCasing = data.ResultConfiguration.Casing;

			myMinWidth = ReadWheelDiameter(myResultWheel) + 50.0;
			if (ReadCasingWidth(myResultCasing) < myMinWidth){
				WriteCasingWidth(myResultCasing, myMinWidth);
			}
			if (ReadCasingHeight(myResultCasing) < myMinWidth){
				WriteCasingHeight(myResultCasing, myMinWidth);
			}

			myMinLength = ReadWheelWidthValue(myResultWheel) + 90.0;
			myMaxLength = ReadWheelWidthValue(myResultWheel) + 250.0;
			// The minimum is checked first, so at most one bound is applied to the length.
			if (ReadCasingLength(myResultCasing) < myMinLength){
				WriteCasingLength(myResultCasing, myMinLength);
			}
			else if (myResultCasing.CasingLength > myMaxLength){
				WriteCasingLength(myResultCasing, myMaxLength);
			}

			// The larger gap of the two sides is stored as the difference, so a non-square casing
			// records its looser side.
			WriteWheelCasingDifference(myResultCasing,
				Math.Max(myResultCasing.CasingWidth - ReadWheelDiameter(myResultWheel),
					ReadCasingHeight(myResultCasing) - ReadWheelDiameter(myResultWheel)));
		}


		private void SelectMotorDrive(ref DorviRixResultData data)
		{
			EldaRiaResultConfiguration myResultConfiguration;
			EldaRiaMotorDrive myPreferedMotorDrive;
			IEldaRiaInputConfiguration myInputConfiguration;
			StringBuilder myForbiddenStringBuilder;
			DorviRixMotorDriveType[] myTypes;
			int myTypeIndex;
			DorviRixMotorDriveType myType;

			myResultConfiguration = data.ResultConfiguration;
			// Returns without a message when the result has no motor drive, its type is None or no
			// licence provider is set.
			if (!ReadIsResultMotorDrive(myResultConfiguration)){
				return;
			}

			if (myResultConfiguration.MotorDrive == null || myResultConfiguration.MotorDrive.MotorDriveType == DorviRixMotorDriveType.None){
				return;
			}

			if (LicenseProvider == null){
				return;
			}

			// A drive matching the input wheel and drive settings is looked up through the licence
			// provider. On a match, the input drive settings are copied into the result drive
			// before the electrical specifications are applied.
			myPreferedMotorDrive = (EldaRiaMotorDrive)FindMotorDrive(licenseProvider, GetWheel(data.InputConfiguration), ReadMotorDriveConfig(data.InputConfiguration));

			if (myPreferedMotorDrive != null){
				myResultConfiguration.MotorDrive.MotorDrive = myPreferedMotorDrive;
				myInputConfiguration = data.InputConfiguration;
				if (ReadIsInputMotorDrive(myInputConfiguration)){
					myInputConfiguration.MotorDrive.Copy(myResultConfiguration.MotorDrive);
				}
				this.ApplyElectricalSpecifications(ref myResultConfiguration);
				return;
			}

			// With no match, an error message names the requested type and the types available for
			// this wheel diameter and surface, written as [A][B], or a fixed text when none exist.
			myForbiddenStringBuilder = new StringBuilder();
			myTypes = ((DorviRixLicenseProvider)licenseProvider).GetAvailableMotorDriveTypes(
				myResultConfiguration.Wheel.WheelDiameter, GetWheelSurfaceType(myResultConfiguration.Wheel));

			if (myTypes.Length == 0){
				myForbiddenStringBuilder.Append("No motor drives available for this configuration!");
			}
			else{
				for (myTypeIndex = 0; myTypeIndex < myTypes.Length; myTypeIndex++){
					myType = myTypes[myTypeIndex];
					myForbiddenStringBuilder.AppendFormat("[{0}]", myType);
				}
			}

			data.AddMessage(OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_WRONG_MOTOR_DRIVE_TYPE, new object[]{ReadMotorDriveType(data.InputConfiguration.MotorDrive), myForbiddenStringBuilder}));
		}
	}
}
