/*
 * Builds the full set of input ranges, defaults and allowed options that the calculator offers,
 * expressed in either the current unit system or SI. Every numeric figure is written in SI and
 * converted once into the chosen unit through the physical-quantity factory. Most of the ranges
 * and defaults are fixed figures. The wheel range comes from the license provider and also sets
 * the casing-size limits, and the motor-drive entries depend on the optional input data. After the
 * object is built, two helpers write the airflow-ratio and face-velocity ranges into it.
 */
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
        internal DorviRixComponents CreateComponents(DorviRixInputData? inputData = null, bool useSi = false)
        {
            // Every range and default below is an SI figure converted to the unit picked here, so
            // with useSi the figures come back in SI whatever the current system.
            IPhysicalQuantityFactory pq = (IPhysicalQuantityFactory)PhysicalQuantitiesProvider;
            // With useSi the SI unit is always used; otherwise the provider's standard unit
            // for the current system applies.
            string airFlowUnit = useSi ? pq.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.AIRFLOW);
            // Temperature, pressure, mass flow, speed, length and altitude each get their target
            // unit the same way as airflow. Altitude is looked up as its own quantity type,
            // separate from length, so heights can use a different unit from casing and wheel
            // dimensions.
            string tempUnit = useSi ? pq.Get(PhysicalQuantityType.TEMPERATURE, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.TEMPERATURE);
            string pressureUnit = useSi ? pq.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.PRESSURE);
            string massFlowUnit = useSi ? pq.Get(PhysicalQuantityType.MASSFLOW, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.MASSFLOW);
            string velocityUnit = useSi ? pq.Get(PhysicalQuantityType.SPEED, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.SPEED);
            string lengthUnit = useSi ? pq.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.LENGTH);
            string heightUnit = useSi ? pq.Get(PhysicalQuantityType.ALTITUDE, PhysicalQuantitiesSystem.SI) : pq.Get(PhysicalQuantityType.ALTITUDE);
            // These SI units are always the source side of each conversion below, whatever useSi
            // is, because every literal range figure in this method is an SI value.
            string siAirFlowUnit = pq.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI), siTempUnit = pq.Get(PhysicalQuantityType.TEMPERATURE, PhysicalQuantitiesSystem.SI), siPressureUnit = pq.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.SI), siMassFlowUnit = pq.Get(PhysicalQuantityType.MASSFLOW, PhysicalQuantitiesSystem.SI);
            string siVelocityUnit = pq.Get(PhysicalQuantityType.SPEED, PhysicalQuantitiesSystem.SI), siLengthUnit = pq.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI), siHeightUnit = pq.Get(PhysicalQuantityType.ALTITUDE, PhysicalQuantitiesSystem.SI);
            // Humidity has no SI/current split: the same percent unit is used as both source and
            // target, so 0, 100 and the defaults pass through without any change of value.
            string humidityUnit = pq.Get(PhysicalQuantityType.PERCENT);

            // This one minimum and maximum pair is shared by all four temperature components
            // below, so changing the -40 to 70 span here changes winter and summer, supply and
            // exhaust alike.
            PhysicalQuantity minTemperature = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, -40, PhysicalQuantityType.TEMPERATURE);
            PhysicalQuantity maxTemperature = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, 70, PhysicalQuantityType.TEMPERATURE);
            PhysicalQuantity minHumidity = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 0, PhysicalQuantityType.PERCENT);
            PhysicalQuantity maxHumidity = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 100, PhysicalQuantityType.PERCENT);
            // The wheel diameter range comes from the license provider rather than a literal. Its
            // min and max values are then reused as the base of the casing width and height
            // limits.
            EldaRiaComponentRangeValue<PhysicalQuantity> wheelData = GetLicenseProvider().GetWheelComponentData();
            // The 90 to 250 span is used twice: as the CasingLengthOfWheelWidthDifference range,
            // and as the input to GetWheelWidthRange for CasingLengthRange.
            PhysicalQuantity minCasingLengthDifference = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 90, PhysicalQuantityType.LENGTH);
            PhysicalQuantity maxCasingLengthDifference = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 250, PhysicalQuantityType.LENGTH);
            // Small wheels get a larger minimum casing margin (100) than the general one (50).
            // Both share the 500 maximum, so the small-wheel range is 100 to 500 and the general
            // range is 50 to 500.
            PhysicalQuantity minSmallWheelsCasingDifference = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 100, PhysicalQuantityType.LENGTH);
            PhysicalQuantity minCasingDifference = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 50, PhysicalQuantityType.LENGTH);
            PhysicalQuantity maxCasingDifference = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 500, PhysicalQuantityType.LENGTH);
            // The wheel value and the margin are added as raw numbers and passed lengthUnit to
            // lengthUnit, so no conversion takes place here. The sum is only meaningful if the
            // license wheel data is already in lengthUnit. For example, in SI a wheel minimum of
            // 500 plus the margin of 50 gives a minimum casing size of 550.
            PhysicalQuantity minCasingSize = pq.ConvertToPhysicalQuantity(lengthUnit, lengthUnit, wheelData.MinValue.Value + minCasingDifference.Value, wheelData.MinValue.Type);
            // The maximum pairs the largest wheel with the largest margin. A wheel maximum of 2500
            // plus 500 gives 3000, and the same min/max pair is used for both casing width and
            // casing height.
            PhysicalQuantity maxCasingSize = pq.ConvertToPhysicalQuantity(lengthUnit, lengthUnit, wheelData.MaxValue.Value + maxCasingDifference.Value, wheelData.MaxValue.Type);

            // The surface types are OR-ed into a single flag mask that becomes the Available set.
            // The default, CONDENSATION, is one of the flags in it.
            DorviRixWheelSurfaceType surfaces = DorviRixWheelSurfaceType.CONDENSATION | DorviRixWheelSurfaceType.ENTHALPY | DorviRixWheelSurfaceType.SORPTION | DorviRixWheelSurfaceType.EPOXY | DorviRixWheelSurfaceType.HYGIENIC;

            // The mass-flow figures are the airflow figures multiplied by 1.204: 1 becomes 1.204,
            // 100000 becomes 120400 and 300 becomes 361.2. If either set changes, the other must
            // change to match. The enum components use flag masks for Available, with a single
            // flag as the default. The boolean components use Available to mark whether the option
            // is offered, and each of them defaults to false.
            DorviRixComponents components = new DorviRixComponents()
            {
                Airflow = new() { MinValue = pq.ConvertToPhysicalQuantity(siAirFlowUnit, airFlowUnit, 1, PhysicalQuantityType.AIRFLOW), MaxValue = pq.ConvertToPhysicalQuantity(siAirFlowUnit, airFlowUnit, 100000, PhysicalQuantityType.AIRFLOW), DefaultValue = pq.ConvertToPhysicalQuantity(siAirFlowUnit, airFlowUnit, 300, PhysicalQuantityType.AIRFLOW) },
                Massflow = new() { MinValue = pq.ConvertToPhysicalQuantity(siMassFlowUnit, massFlowUnit, 1.204f, PhysicalQuantityType.MASSFLOW), MaxValue = pq.ConvertToPhysicalQuantity(siMassFlowUnit, massFlowUnit, 120400, PhysicalQuantityType.MASSFLOW), DefaultValue = pq.ConvertToPhysicalQuantity(siMassFlowUnit, massFlowUnit, 361.2f, PhysicalQuantityType.MASSFLOW) },
                PressureDifference = new() { MinValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, -1000, PhysicalQuantityType.PRESSURE), MaxValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, 1000, PhysicalQuantityType.PRESSURE), DefaultValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, 250, PhysicalQuantityType.PRESSURE) },
                BarometricPressure = new() { MinValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, 36930, PhysicalQuantityType.PRESSURE), MaxValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, 108257, PhysicalQuantityType.PRESSURE), DefaultValue = pq.ConvertToPhysicalQuantity(siPressureUnit, pressureUnit, 101325, PhysicalQuantityType.PRESSURE) },
                Altitude = new() { MinValue = pq.ConvertToPhysicalQuantity(siHeightUnit, heightUnit, -563, PhysicalQuantityType.ALTITUDE), MaxValue = pq.ConvertToPhysicalQuantity(siHeightUnit, heightUnit, 8657, PhysicalQuantityType.ALTITUDE), DefaultValue = pq.ConvertToPhysicalQuantity(siHeightUnit, heightUnit, 0, PhysicalQuantityType.ALTITUDE) },
                WinterSupplyTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, -5, PhysicalQuantityType.TEMPERATURE) },
                WinterExhaustTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, 25, PhysicalQuantityType.TEMPERATURE) },
                SummerSupplyTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, 35, PhysicalQuantityType.TEMPERATURE) },
                SummerExhaustTemperature = new() { MinValue = minTemperature, MaxValue = maxTemperature, DefaultValue = pq.ConvertToPhysicalQuantity(siTempUnit, tempUnit, 25, PhysicalQuantityType.TEMPERATURE) },
                WinterSupplyRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 80, PhysicalQuantityType.PERCENT) },
                WinterExhaustRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 60, PhysicalQuantityType.PERCENT) },
                SummerSupplyRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 60, PhysicalQuantityType.PERCENT) },
                SummerExhaustRelativeHumidity = new() { MinValue = minHumidity, MaxValue = maxHumidity, DefaultValue = pq.ConvertToPhysicalQuantity(humidityUnit, humidityUnit, 50, PhysicalQuantityType.PERCENT) },
                WheelType = new DorviRixComponent<DorviRixWheelType>() { Available = DorviRixWheelType.RHX | DorviRixWheelType.RHE, DefaultValue = DorviRixWheelType.RHX },
                WheelDiameter = wheelData != null ? wheelData : new() { MinValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 500, PhysicalQuantityType.LENGTH), MaxValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 2500, PhysicalQuantityType.LENGTH), DefaultValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 1000, PhysicalQuantityType.LENGTH) },
                WheelDiameterWithoutCasing = new() { MinValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 350, PhysicalQuantityType.LENGTH), MaxValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 2500, PhysicalQuantityType.LENGTH), DefaultValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 1000, PhysicalQuantityType.LENGTH) },
                WheelSurface = new DorviRixComponent<DorviRixWheelSurfaceType>() { Available = surfaces, DefaultValue = DorviRixWheelSurfaceType.CONDENSATION },
                WheelWidth = new DorviRixComponent<DorviRixWheelWidth>() { Available = DorviRixWheelWidth.WW_200, DefaultValue = DorviRixWheelWidth.WW_200 },
                WheelWaveHeight = new DorviRixComponent<DorviRixWheelWaveHeight>() { Available = DorviRixWheelWaveHeight.A14 | DorviRixWheelWaveHeight.A16 | DorviRixWheelWaveHeight.A18 | DorviRixWheelWaveHeight.A20, DefaultValue = DorviRixWheelWaveHeight.A16 },
                CasingType = new DorviRixComponent<DorviRixCasingType>() { Available = DorviRixCasingType.GalvanizedSteel, DefaultValue = DorviRixCasingType.GalvanizedSteel },
                CasingHeightAndWidthOfWheelDifference = new() { MinValue = minCasingDifference, MaxValue = maxCasingDifference, DefaultValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 100, PhysicalQuantityType.LENGTH) },
                CasingHeightAndWidthOfWheelDifferenceSmallWheels = new() { MinValue = minSmallWheelsCasingDifference, MaxValue = maxCasingDifference, DefaultValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 100, PhysicalQuantityType.LENGTH) },
                CasingLengthOfWheelWidthDifference = new() { MinValue = minCasingLengthDifference, MaxValue = maxCasingLengthDifference, DefaultValue = pq.ConvertToPhysicalQuantity(siLengthUnit, lengthUnit, 90, PhysicalQuantityType.LENGTH) },
                CasingWidthRange = new() { MinValue = minCasingSize, MaxValue = maxCasingSize },
                CasingHeightRange = new() { MinValue = minCasingSize, MaxValue = maxCasingSize },
                CasingLengthRange = GetWheelWidthRange(useSi, minCasingLengthDifference, maxCasingLengthDifference),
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
                MotorDriveType = new DorviRixComponent<DorviRixMotorDriveType>() { Available = GetOverallMotorDriveType(inputData), DefaultValue = DorviRixMotorDriveType.CSM3 },
                MotorDrive = new DorviRixComponentValue<EldaRiaMotorDrive>() { Value = CreateMotorDrive(inputData) },
                MotorDriveMountingSide = new DorviRixComponent<DorviRixMotorDriveMountingSide>() { Available = DorviRixMotorDriveMountingSide.DMMS1 | DorviRixMotorDriveMountingSide.DMMS4, DefaultValue = DorviRixMotorDriveMountingSide.DMMS1 }
            };
            // The airflow ratio is a plain unitless pair, 0.6 to 1.6, with no conversion. It is
            // written through a helper after construction because that helper takes the finished
            // components object.
            WriteComponentsAirflowRatio(components, new EldaRiaComponentRangeDouble() { MinValue = 0.6f, MaxValue = 1.6f });
            // Face velocity follows the same SI-to-target conversion as the other quantities: 0.5
            // and 5 in SI speed units, converted to velocityUnit. Like the airflow ratio, it is
            // applied only after the components object exists.
            WriteComponentsVelocityFace(components, new EldaRiaComponentRangePhysicalQuantity() { MinValue = pq.ConvertToPhysicalQuantity(siVelocityUnit, velocityUnit, 0.5, PhysicalQuantityType.SPEED), MaxValue = pq.ConvertToPhysicalQuantity(siVelocityUnit, velocityUnit, 5, PhysicalQuantityType.SPEED) });
            // The returned list holds the input ranges and defaults; MotorDrive and MotorDriveType
            // depend on inputData, which may be null.
            return components;
        }
    }
}
