/*
 * Builds the catalogue of allowed ranges, default values and selectable options that a wheel
 * exchanger configuration is checked against, with every unit either forced to SI or taken from
 * the provider's own unit choice. BuildComponents first resolves one unit code per physical
 * quantity. It then creates the bound quantities that several fields share and reads the wheel
 * diameter range from the license provider. From that range and a casing allowance it derives the
 * casing size bounds. When input data is given, that input changes the casing allowance and the
 * motor drive entries, and everything is assembled into a single DorviRixComponents object.
 */
using System;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;

namespace DorviRixCalculation
{
	internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
	{
		/// <summary>
		/// Both parameters are optional, so a call with no arguments gives the input-independent
		/// catalogue in the provider's unit system. When inputData is given, only the casing
		/// allowance, the motor drive type options and the motor drive value depend on it.
		/// </summary>
		internal DorviRixComponents BuildComponents(DorviRixInputData inputData = null, bool useSi = false)
		{
			// Reads the property once so that every quantity built below comes from the same
			// provider instance.
			IPhysicalQuantitiesProvider provider = PhysicalQuantitiesProvider;
			// Only guards the casing allowance branch, while ResolveMotorDriveType and
			// BuildMotorDrive at the end still receive inputData when it is null.
			bool hasInput = inputData != null;

			// Each unit code follows the same pattern: with useSi the lookup passes
			// PhysicalQuantitiesSystem.SI explicitly, otherwise it uses the overload with no
			// system argument. Every numeric literal below is read in whichever unit this chooses,
			// so the same literal means different magnitudes in the two modes.
			string volumeFlowRateUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.VolumeFlowRate
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.VolumeFlowRate
					, InstanceHolder111.Instance);
			// Used for the shared temperature bounds and for the four seasonal temperature
			// defaults.
			string temperatureUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.Temperature
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.Temperature
					, InstanceHolder111.Instance);
			// Shared by both PressureDifference and BarometricPressure, including the negative
			// lower bound of the difference range.
			string pressureUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.Pressure
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.Pressure
					, InstanceHolder111.Instance);
			// Used only by the Massflow range.
			string massFlowUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.MasFlowRate
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.MasFlowRate
					, InstanceHolder111.Instance);
			// Used only by the VelocityFace range.
			string velocityUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.Velocity
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.Velocity
					, InstanceHolder111.Instance);
			// Feeds every length-like quantity: casing length difference, casing allowance, the
			// wheel diameter fallback and WheelDiameterWithoutCasing.
			string linearDimensionUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.LinearDimension
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.LinearDimension
					, InstanceHolder111.Instance);
			// Used only by the Altitude range.
			string altitudeUnitCode = useSi
				? InstanceHolder062.Invoke(provider, PhysicalQuantityType.Altitude
					, PhysicalQuantitiesSystem.SI
					, InstanceHolder062.Instance)
				: InstanceHolder111.Invoke(provider, PhysicalQuantityType.Altitude
					, InstanceHolder111.Instance);
			// Unlike every other quantity, humidity ignores useSi and always takes the lookup with
			// no system argument.
			string relativeHumidityUnitCode = InstanceHolder111.Invoke(provider, PhysicalQuantityType.RelativeHumidity
				, InstanceHolder111.Instance);

			// The -40 and 70 bounds are built once, and these same two objects become MinValue and
			// MaxValue of all four seasonal temperature ranges. Changing them therefore changes
			// winter and summer, supply and exhaust, together.
			PhysicalQuantity minTemperature = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06)
				, temperatureUnitCode
				, -40.0, InstanceHolder073.Instance);
			PhysicalQuantity maxTemperature = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06)
				, temperatureUnitCode
				, 70.0, InstanceHolder073.Instance);
			// The 0 to 100 humidity bounds are likewise shared by all four seasonal humidity
			// ranges, which differ only in their defaults.
			PhysicalQuantity minRelativeHumidity = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07)
				, relativeHumidityUnitCode
				, 0.0, InstanceHolder073.Instance);
			PhysicalQuantity maxRelativeHumidity = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07)
				, relativeHumidityUnitCode
				, 100.0, InstanceHolder073.Instance);

			// The wheel diameter range comes from the license provider rather than from literals
			// here. Its MinValue and MaxValue drive the casing size sums below, and the object
			// itself is returned as WheelDiameter.
			EldaRiaComponentRangeValue<PhysicalQuantity> eldaRiaWheelComponents = GetOrCreateLicenseProvider().GetWheelComponentData();

			// The 90 to 250 bounds serve both CasingLengthOfWheelWidthDifference and the
			// ComputeWheelWidthRange call that yields CasingLengthRange.
			PhysicalQuantity minCasingLengthDifference = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08)
				, linearDimensionUnitCode
				, 90.0, InstanceHolder073.Instance);
			PhysicalQuantity maxCasingLengthDifference = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08)
				, linearDimensionUnitCode
				, 250.0, InstanceHolder073.Instance);

			// 50 stays in force when no input is given or the input has no motor drive.
			double casingAllowance = 50.0;
			// The && short-circuit keeps inputData.InputConfiguration from being read when
			// inputData is null.
			if (hasInput && GetMotorDrive3(inputData.InputConfiguration) != null)
			{
				// The allowance is recomputed from three values: the configured wheel diameter,
				// the wheel surface type and the motor drive type. Reading the surface type needs
				// the wheel configuration cast to IEldaRiaInputWheelConfiguration, and the cast
				// throws if that object does not implement it.
				casingAllowance = CalculateRotaryFactor(
					GetWheelDiameter(GetWheelConfiguration(GetInputConfiguration(inputData)))
					, ((IEldaRiaInputWheelConfiguration)GetWheelConfiguration(GetInputConfiguration(inputData))).WheelSurfaceType
					, GetMotorDriveType(GetMotorDrive3(inputData.InputConfiguration)));
			}
			// Only the lower allowance bound depends on the input, while the upper bound stays at
			// 500 in every case.
			PhysicalQuantity minCasingAllowance = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08)
				, linearDimensionUnitCode
				, casingAllowance, InstanceHolder073.Instance);
			PhysicalQuantity maxCasingAllowance = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08)
				, linearDimensionUnitCode
				, 500.0, InstanceHolder073.Instance);

			// Casing size equals wheel size plus allowance, added as plain doubles after
			// InstanceHolder056.Convert. With no motor drive, a wheel minimum that converts to 500
			// gives 500 + 50 = 550.
			double num3 = InstanceHolder056.Convert(eldaRiaWheelComponents.MinValue, InstanceHolder056.Instance)
				+ InstanceHolder056.Convert(minCasingAllowance, InstanceHolder056.Instance);
			// Unlike the other quantities, the second argument here is derived from the wheel's
			// own minimum quantity instead of the provider. The value num3 is still paired with
			// linearDimensionUnitCode.
			PhysicalQuantity minCasingSize = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(eldaRiaWheelComponents.MinValue, InstanceHolder039.Slot09)
				, linearDimensionUnitCode, num3, InstanceHolder073.Instance);
			// num3 is reused for the upper sum, where the allowance is the fixed 500. For example,
			// a wheel maximum that converts to 2500 gives 3000.
			num3 = InstanceHolder056.Convert(eldaRiaWheelComponents.MaxValue, InstanceHolder056.Instance)
				+ InstanceHolder056.Convert(maxCasingAllowance, InstanceHolder056.Instance);
			// minCasingSize and maxCasingSize are the same two objects used by both
			// CasingWidthRange and CasingHeightRange.
			PhysicalQuantity maxCasingSize = InstanceHolder073.Invoke(provider
				, InstanceHolder039.Invoke(eldaRiaWheelComponents.MaxValue, InstanceHolder039.Slot09)
				, linearDimensionUnitCode, num3, InstanceHolder073.Instance);

			// A flag combination listing the five selectable surface types, and WheelSurface takes
			// CONDENSATION as its default.
			DorviRixWheelSurfaceType dorviRixWheelSurfaceType = DorviRixWheelSurfaceType.CONDENSATION | DorviRixWheelSurfaceType.ENTHALPY | DorviRixWheelSurfaceType.SORPTION | DorviRixWheelSurfaceType.EPOXY | DorviRixWheelSurfaceType.HYGIENIC;

			// Most numeric ranges below build fresh quantities per field with a MinValue, MaxValue
			// and DefaultValue in the unit codes chosen above. AirflowRatio is a plain double
			// range, and the casing width and height ranges have no default. Enum components put a
			// flag combination in Available and one member in DefaultValue. Bool components use
			// Available to say whether the option can be chosen, and each one defaults to false.
			// WheelDiameter falls back to literal 500/2500/1000 bounds only if the license
			// provider's range is null. The motor drive entries are filled from inputData through
			// ResolveMotorDriveType and BuildMotorDrive.
			return new DorviRixComponents
			{
				AirflowRatio = new EldaRiaComponentRangeDouble
				{
					MinValue = 0.6000000238418579,
					MaxValue = 1.6666666269302368
				},
				VelocityFace = new EldaRiaComponentRangePhysicalQuantity
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot10), velocityUnitCode, 0.5, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot10), velocityUnitCode, 5.0, InstanceHolder073.Instance
					)
				},
				Airflow = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot11), volumeFlowRateUnitCode, 1.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot11), volumeFlowRateUnitCode, 100000.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot11), volumeFlowRateUnitCode, 300.0, InstanceHolder073.Instance
					)
				},
				Massflow = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot12), massFlowUnitCode, 1.2039999961853027, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot12), massFlowUnitCode, 120400.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot12), massFlowUnitCode, 361.20001220703125, InstanceHolder073.Instance
					)
				},
				PressureDifference = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, -1000.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, 1000.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, 250.0, InstanceHolder073.Instance
					)
				},
				BarometricPressure = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, 36930.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, 108257.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot13), pressureUnitCode, 101325.0, InstanceHolder073.Instance
					)
				},
				Altitude = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot14), altitudeUnitCode, -563.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot14), altitudeUnitCode, 8657.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot14), altitudeUnitCode, 0.0, InstanceHolder073.Instance
					)
				},
				WinterSupplyTemperature = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minTemperature,
					MaxValue = maxTemperature,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06), temperatureUnitCode, -5.0, InstanceHolder073.Instance
					)
				},
				WinterExhaustTemperature = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minTemperature,
					MaxValue = maxTemperature,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06), temperatureUnitCode, 25.0, InstanceHolder073.Instance
					)
				},
				SummerSupplyTemperature = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minTemperature,
					MaxValue = maxTemperature,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06), temperatureUnitCode, 35.0, InstanceHolder073.Instance
					)
				},
				SummerExhaustTemperature = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minTemperature,
					MaxValue = maxTemperature,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot06), temperatureUnitCode, 25.0, InstanceHolder073.Instance
					)
				},
				WinterSupplyRelativeHumidity = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minRelativeHumidity,
					MaxValue = maxRelativeHumidity,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07), relativeHumidityUnitCode, 80.0, InstanceHolder073.Instance
					)
				},
				WinterExhaustRelativeHumidity = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minRelativeHumidity,
					MaxValue = maxRelativeHumidity,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07), relativeHumidityUnitCode, 60.0, InstanceHolder073.Instance
					)
				},
				SummerSupplyRelativeHumidity = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minRelativeHumidity,
					MaxValue = maxRelativeHumidity,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07), relativeHumidityUnitCode, 60.0, InstanceHolder073.Instance
					)
				},
				SummerExhaustRelativeHumidity = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minRelativeHumidity,
					MaxValue = maxRelativeHumidity,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot07), relativeHumidityUnitCode, 50.0, InstanceHolder073.Instance
					)
				},
				WheelType = new DorviRixComponent<DorviRixWheelType>
				{
					Available = DorviRixWheelType.RHX,
					DefaultValue = DorviRixWheelType.RHX
				},
				WheelDiameter = eldaRiaWheelComponents ?? new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 500.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 2500.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 1000.0, InstanceHolder073.Instance
					)
				},
				WheelDiameterWithoutCasing = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 350.0, InstanceHolder073.Instance
					),
					MaxValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 2500.0, InstanceHolder073.Instance
					),
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 1000.0, InstanceHolder073.Instance
					)
				},
				WheelSurface = new DorviRixComponent<DorviRixWheelSurfaceType>
				{
					Available = dorviRixWheelSurfaceType,
					DefaultValue = DorviRixWheelSurfaceType.CONDENSATION
				},
				WheelWidth = new DorviRixComponent<DorviRixWheelWidth>
				{
					Available = DorviRixWheelWidth.WW_200,
					DefaultValue = DorviRixWheelWidth.WW_200
				},
				WheelWaveHeight = new DorviRixComponent<DorviRixWheelWaveHeight>
				{
					Available = DorviRixWheelWaveHeight.A14 | DorviRixWheelWaveHeight.A16 | DorviRixWheelWaveHeight.A17 | DorviRixWheelWaveHeight.A18 | DorviRixWheelWaveHeight.A20,
					DefaultValue = DorviRixWheelWaveHeight.A16
				},
				CasingType = new DorviRixComponent<DorviRixCasingType>
				{
					Available = DorviRixCasingType.GalvanizedSteel,
					DefaultValue = DorviRixCasingType.GalvanizedSteel
				},
				CasingLengthOfWheelWidthDifference = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minCasingLengthDifference,
					MaxValue = maxCasingLengthDifference,
					DefaultValue = InstanceHolder073.Invoke(provider
						, InstanceHolder039.Invoke(provider, InstanceHolder039.Slot08), linearDimensionUnitCode, 90.0, InstanceHolder073.Instance
					)
				},
				CasingWidthRange = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minCasingSize,
					MaxValue = maxCasingSize
				},
				CasingHeightRange = new EldaRiaComponentRangeValue<PhysicalQuantity>
				{
					MinValue = minCasingSize,
					MaxValue = maxCasingSize
				},
				CasingLengthRange = ComputeWheelWidthRange(useSi, minCasingLengthDifference, maxCasingLengthDifference),
				ExchangerArrangement = new DorviRixComponent<DorviRixArrangementType>
				{
					Available = DorviRixArrangementType.SlotA | DorviRixArrangementType.SlotB | DorviRixArrangementType.SlotE | DorviRixArrangementType.SlotF | DorviRixArrangementType.SlotG | DorviRixArrangementType.SlotH | DorviRixArrangementType.SlotI | DorviRixArrangementType.SlotJ | DorviRixArrangementType.SlotK | DorviRixArrangementType.SlotL,
					DefaultValue = DorviRixArrangementType.SlotA
				},
				AntibacterialTreatment = new DorviRixComponent<bool>
				{
					Available = false,
					DefaultValue = false
				},
				SectorizedWheel = new DorviRixComponent<bool>
				{
					Available = false,
					DefaultValue = false
				},
				StainlessSteelBearing = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				IncludeCorrosionProtection = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				IncludeInsulation = new DorviRixComponent<bool>
				{
					Available = false,
					DefaultValue = false
				},
				UnassembledCasing = new DorviRixComponent<bool>
				{
					Available = false,
					DefaultValue = false
				},
				StainlessSteelDrainTray = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				LargerPurge = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				DoubleSeal = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				CasingForDuctMounting = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				CasingWithEnclosingPanels = new DorviRixComponent<bool>
				{
					Available = true,
					DefaultValue = false
				},
				MotorDriveType = new DorviRixComponent<DorviRixMotorDriveType>
				{
					Available = ResolveMotorDriveType(inputData),
					DefaultValue = DorviRixMotorDriveType.CSM3
				},
				MotorDrive = new DorviRixComponentValue<SOLDELIN.Entities.EldaRiaMotorDrive>
				{
					Value = BuildMotorDrive(inputData)
				},
				MotorDriveMountingSide = new DorviRixComponent<DorviRixMotorDriveMountingSide>
				{
					Available = DorviRixMotorDriveMountingSide.DMMS1 | DorviRixMotorDriveMountingSide.DMMS4,
					DefaultValue = DorviRixMotorDriveMountingSide.DMMS1
				}
			};
		}
	}
}
