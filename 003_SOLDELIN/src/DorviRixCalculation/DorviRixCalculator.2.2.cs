using System;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Entities.Exceptions;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using PsychroLib;

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Returns the component list of the <see cref="DorviRixCalculator"/>.
        /// </summary>
        internal DorviRixComponents CreateComponents(DorviRixInputData? Input = null, bool WinterRefOn = false)
        {
            // Every range and default below is a raw number read in the unit picked here, so the
            // same figure means a different quantity when WinterRefOn switches the system to SI.
            IPhysicalQuantitiesProvider pq = PhysicalQuantitiesProvider;
            // With WinterRefOn the SI unit is always used; otherwise the provider's standard unit
            // for the current system applies.
            string airFlowUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.AIRFLOW);
            string tempUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.TEMPERATURE, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.TEMPERATURE);
            string pressureUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.PRESSURE);
            string massFlowUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.MASSFLOW, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.MASSFLOW);
            string velocityUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.SPEED, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.SPEED);
            string lengthUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.LENGTH);
            string heightUnit = WinterRefOn ? pq.GetStandardUnit(PhysicalQuantityType.ALTITUDE, PhysicalQuantitiesSystem.SI) : pq.GetStandardUnit(PhysicalQuantityType.ALTITUDE);
            // Relative humidity has no SI override because its unit does not depend on the
            // measurement system.
            string humidityUnit = pq.GetStandardUnit(PhysicalQuantityType.PERCENT);

            // Temperature limits are shared by all four supply and exhaust temperature components
            // below, so changing them widens or narrows every one of them.
            PhysicalQuantity minTemperature = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, -40);
            PhysicalQuantity maxTemperature = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, 70);
            PhysicalQuantity minHumidity = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 0);
            PhysicalQuantity maxHumidity = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 100);
            // The licence provider sets the wheel diameter range, and the casing size limits are
            // derived from it.
            EldaRiaComponentRangeValue<PhysicalQuantity> wheelData = GetLicenseProvider().GetWheelComponentData();
            PhysicalQuantity minCasingLengthDifference = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 90);
            PhysicalQuantity maxCasingLengthDifference = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 250);
            PhysicalQuantity minSmallWheelsCasingDifference = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 100);
            PhysicalQuantity minCasingDifference = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 50);
            PhysicalQuantity maxCasingDifference = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 500);
            // The casing must be larger than the wheel by at least the minimum casing difference,
            // e.g. a 500 wheel gives a 550 casing minimum.
            PhysicalQuantity minCasingSize = pq.Parse(wheelData.MinValue.Type, lengthUnit, wheelData.MinValue.Value + minCasingDifference.Value);
            // The upper casing limit adds the largest allowed difference to the largest wheel,
            // e.g. 2500 + 500 = 3000.
            PhysicalQuantity maxCasingSize = pq.Parse(wheelData.MaxValue.Type, lengthUnit, wheelData.MaxValue.Value + maxCasingDifference.Value);

            // Surfaces are flags, so the available set is the bitwise union of every allowed
            // coating.
            DorviRixWheelSurfaceType surfaces = DorviRixWheelSurfaceType.CONDENSATION | DorviRixWheelSurfaceType.ENTHALPY | DorviRixWheelSurfaceType.SORPTION | DorviRixWheelSurfaceType.EPOXY | DorviRixWheelSurfaceType.HYGIENIC;

            // Massflow limits are the airflow limits times 1.204, e.g. the 300 airflow default
            // gives 361.2; keep both in step when either changes.
            DorviRixComponents components = new DorviRixComponents()
            {
                Airflow = new() { MinValue = pq.Parse(PhysicalQuantityType.AIRFLOW, airFlowUnit, 1), MaxValue = pq.Parse(PhysicalQuantityType.AIRFLOW, airFlowUnit, 100000), DefaultValue = pq.Parse(PhysicalQuantityType.AIRFLOW, airFlowUnit, 300) },
                Massflow = new() { MinValue = pq.Parse(PhysicalQuantityType.MASSFLOW, massFlowUnit, 1.204f), MaxValue = pq.Parse(PhysicalQuantityType.MASSFLOW, massFlowUnit, 120400), DefaultValue = pq.Parse(PhysicalQuantityType.MASSFLOW, massFlowUnit, 361.2f) },
                PressureDifference = new() { MinValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, -1000), MaxValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, 1000), DefaultValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, 250) },
                BarometricPressure = new() { MinValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, 36930), MaxValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, 108257), DefaultValue = pq.Parse(PhysicalQuantityType.PRESSURE, pressureUnit, 101325) },
                Altitude = new() { MinValue = pq.Parse(PhysicalQuantityType.ALTITUDE, heightUnit, -563), MaxValue = pq.Parse(PhysicalQuantityType.ALTITUDE, heightUnit, 8657), DefaultValue = pq.Parse(PhysicalQuantityType.ALTITUDE, heightUnit, 0) },
                WinterSupplyTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, -5) },
                WinterExhaustTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, 25) },
                SummerSupplyTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, 35) },
                SummerExhaustTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.Parse(PhysicalQuantityType.TEMPERATURE, tempUnit, 25) },
                WinterSupplyRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 80) },
                WinterExhaustRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 60) },
                SummerSupplyRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 60) },
                SummerExhaustRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.Parse(PhysicalQuantityType.PERCENT, humidityUnit, 50) },
                WheelType = new DorviRixComponent<DorviRixWheelType>() { Available = DorviRixWheelType.RHX | DorviRixWheelType.RHE, DefaultValue = DorviRixWheelType.RHX },
                WheelDiameter = wheelData != null ? wheelData : new() { MinValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 500), MaxValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 2500), DefaultValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 1000) },
                WheelDiameterWithoutCasing = new() { MinValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 350), MaxValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 2500), DefaultValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 1000) },
                WheelSurface = new DorviRixComponent<DorviRixWheelSurfaceType>() { Available = surfaces, DefaultValue = DorviRixWheelSurfaceType.CONDENSATION },
                WheelWidth = new DorviRixComponent<DorviRixWheelWidth>() { Available = DorviRixWheelWidth.WW_200, DefaultValue = DorviRixWheelWidth.WW_200 },
                WheelWaveHeight = new DorviRixComponent<DorviRixWheelWaveHeight>() { Available = DorviRixWheelWaveHeight.A14 | DorviRixWheelWaveHeight.A16 | DorviRixWheelWaveHeight.A18 | DorviRixWheelWaveHeight.A20, DefaultValue = DorviRixWheelWaveHeight.A16 },
                CasingType = new DorviRixComponent<DorviRixCasingType>() { Available = DorviRixCasingType.GalvanizedSteel, DefaultValue = DorviRixCasingType.GalvanizedSteel },
                CasingHeightAndWidthOfWheelDifference = new() { MinValue = minCasingDifference, MaxValue = maxCasingDifference, DefaultValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 100) },
                CasingHeightAndWidthOfWheelDifferenceSmallWheels = new() { MinValue = minSmallWheelsCasingDifference, MaxValue = maxCasingDifference, DefaultValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 100) },
                CasingLengthOfWheelWidthDifference = new() { MinValue = minCasingLengthDifference, MaxValue = maxCasingLengthDifference, DefaultValue = pq.Parse(PhysicalQuantityType.LENGTH, lengthUnit, 90) },
                CasingWidthRange = new() { MinValue = minCasingSize, MaxValue = maxCasingSize },
                CasingHeightRange = new() { MinValue = minCasingSize, MaxValue = maxCasingSize },
                CasingLengthRange = GetWheelWidthRange(WinterRefOn, minCasingLengthDifference, maxCasingLengthDifference),
                ExchangerArrangement = new DorviRixComponent<DorviRixArrangementType>() { Available = DorviRixArrangementType.SlotA | DorviRixArrangementType.SlotB | DorviRixArrangementType.SlotE | DorviRixArrangementType.SlotF | DorviRixArrangementType.SlotG | DorviRixArrangementType.SlotH | DorviRixArrangementType.SlotI | DorviRixArrangementType.SlotJ | DorviRixArrangementType.SlotK | DorviRixArrangementType.SlotL, DefaultValue = DorviRixArrangementType.SlotA },
                AntibacterialTreatment = new DorviRixComponent<bool>() { Available = false, DefaultValue = false },
                SectorizedWheel = new DorviRixComponent<bool>() { Available = false, DefaultValue = false },
                StainlessSteelBearing = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                IncludeCorrosionProtection = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                IncludeInsulation = new DorviRixComponent<bool>() { Available = false, DefaultValue = false },
                UnassembledCasing = new DorviRixComponent<bool>() { Available = false, DefaultValue = false },
                StainlessSteelDrainTray = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                LargerPurge = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                DoubleSeal = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                CasingForDuctMounting = new DorviRixComponent<bool>() { Available = true, DefaultValue = false },
                MotorDriveType = new DorviRixComponent<DorviRixMotorDriveType>() { Available = GetOverallMotorDriveType(Input), DefaultValue = DorviRixMotorDriveType.CSM3 },
                MotorDrive = new DorviRixComponentValue<EldaRiaMotorDrive>() { Value = CreateMotorDrive(Input) },
                MotorDriveMountingSide = new DorviRixComponent<DorviRixMotorDriveMountingSide>() { Available = DorviRixMotorDriveMountingSide.DMMS1 | DorviRixMotorDriveMountingSide.DMMS4, DefaultValue = DorviRixMotorDriveMountingSide.DMMS1 }
            };
            // The airflow ratio is dimensionless, so its 0.6 to 1.6 range needs no unit
            // conversion.
            WriteComponentsAirflowRatio(components, new EldaRiaComponentRangeDouble() { MinValue = 0.6f, MaxValue = 1.6f });
            // Face velocity limits are written after the component list is built, since the helper
            // takes the finished list to fill in.
            WriteComponentsVelocityFace(components, new EldaRiaComponentRangePhysicalQuantity() { MinValue = pq.Parse(PhysicalQuantityType.SPEED, velocityUnit, 0.5), MaxValue = pq.Parse(PhysicalQuantityType.SPEED, velocityUnit, 5) });
            // The returned list holds the input ranges and defaults; MotorDrive and MotorDriveType
            // depend on Input, which may be null.
            return components;
        }
    }
}
