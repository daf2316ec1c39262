using System;
using System.Collections.Generic;
using System.Linq;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Exceptions;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message.Enum;
using Xunit;

namespace Tests
{
    public class DorviRixCalculateTests
    {
        /// <summary>
        /// The licence rows of DorviRixLicence, with a drive code that is in the electrical table
        /// (DorviRixCalculator.DriveSpecifications.cs: A0308686 = 90 W, 3x380, 0.39 A), drives for sorption wheels
        /// too, and wheel rows only up to 2000 mm, so that the diameter range with casing (from the
        /// licence) is narrower than the one without (350–2500 in CreateComponents).
        /// </summary>
        private static IDorviRixCalculator Calculator()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();
            var data = DorviRixLicence.Data(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100));
            data.WheelData.DataItems = data.WheelData.DataItems.Where(r => r.WheelDiameter <= 2000).ToArray();
            Array.ForEach(data.MotorDriveComponents.DataItems, r => r.Materials = "AL,SR");
            Array.ForEach(data.MotorDriveData.DataItems, r => r.Code = "A0308686");
            DorviRixLicence.Load(calculator, data);
            return calculator;
        }

        /// <summary>
        /// DorviRixLicence.Input as a wheel without a seasonal step (NONE), in a galvanized casing
        /// in arrangement A with the CSM3 drive on side 1, sized by wheel.
        /// </summary>
        private static DorviRixInputData Input(Action<DorviRixInputData> change = null)
        {
            DorviRixInputData input = DorviRixLicence.Input();
            input.InputConfigurationObject.WheelObject.WheelType = DorviRixWheelType.NONE;
            input.InputConfigurationObject.CasingObject.CasingType = DorviRixCasingType.GalvanizedSteel;
            input.InputConfigurationObject.CasingObject.ArrangementType = DorviRixArrangementType.SlotA;
            ((EldaRiaInputMotorDriveConfiguration)input.InputConfiguration.MotorDrive).DorviRixMotorDriveMountingSide = DorviRixMotorDriveMountingSide.DMMS1;
            change?.Invoke(input);
            return input;
        }

        private static DorviRixMessageCode[] Codes(DorviRixMResultData result)
        {
            return result.OperationMessages.Select(m => m.Code).ToArray();
        }

        [Fact]
        public void WithoutLicenceCalculateEndsInTheLicenceRefusal()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();

            DorviRixCalculationException e = Assert.Throws<DorviRixCalculationException>(() => calculator.Calculate(DorviRixLicence.Input()));

            Assert.IsType<NullReferenceException>(e.InnerException);
            Assert.Contains("CreateComponents", e.InnerException.StackTrace);
        }

        [Fact]
        public void RhxAndRheWheelsStopWhereTheirTablesAreMissing()
        {
            IDorviRixCalculator calculator = DorviRixLicence.Build();
            Exception Stop(DorviRixWheelType type, DorviRixSeason season)
            {
                DorviRixInputData input = DorviRixLicence.Input();
                input.InputConfigurationObject.WheelObject.WheelType = type;
                input.Season = season;
                if (season == DorviRixSeason.SUMMER)
                {
                    input.S_Temperature = 30; input.E_Temperature = 24; input.S_RelativeHumidity = 50;
                }
                Exception e = Assert.Throws<DorviRixCalculationException>(() => calculator.Calculate(input)).InnerException;
                Assert.IsType<NullReferenceException>(e);
                return e;
            }

            // RHX: motorDriveEfficiencies is never assigned.
            Assert.Contains("RheCalculation.RheResultCalculator.Initialize", Stop(DorviRixWheelType.RHX, DorviRixSeason.WINTER).StackTrace);
            // RHE: the wheel profile registry behind correctionFactory is never filled.
            string winter = Stop(DorviRixWheelType.RHE, DorviRixSeason.WINTER).StackTrace;
            Assert.Contains("CalculatePressureDrops", winter);
            Assert.Contains("CalculateResults(", winter);
            string summer = Stop(DorviRixWheelType.RHE, DorviRixSeason.SUMMER).StackTrace;
            Assert.Contains("CalculatePressureDrops", summer);
            Assert.Contains("CalculatePsychrometrics", summer);
        }

        [Fact]
        public void WheelWithoutSeasonalStepCompletesWithConfigurationDrivePriceWeightAndCode()
        {
            IDorviRixCalculator calculator = Calculator();
            List<DorviRixMessageCode> sent = new List<DorviRixMessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);

            DorviRixMResultData result = calculator.Calculate(Input());

            IEldaRiaResultConfiguration configuration = result.ResultConfiguration;
            // By wheel: 1000 + 50 clearance each way, length = 200 wheel width + 90.
            Assert.Equal(new[] { 1050d, 1050d, 290d, 50d }, new[] { configuration.Casing.CasingWidth, configuration.Casing.CasingHeight, configuration.Casing.CasingLength, configuration.Casing.WheelCasingDifference });
            Assert.Equal(1000, configuration.Wheel.WheelDiameter);
            Assert.Equal(12, configuration.RotorRpm);
            Assert.Equal("D1000", configuration.MotorDrive.MotorDrive.Id);
            IEldaRiaElectricalComponentSpecifications electrical = configuration.MotorDrive.Component.ElectricalSpecifications;
            Assert.Equal((90d, "3x380", 0.39), (electrical.MaxPower, electrical.Voltage, electrical.MaxAmp));
            // (Wheel row 1000 + bearing 10 + casing 60 + drive 50 + drive components 50) plus the
            // 10 % sales margin.
            Assert.Equal(1287, result.PriceInfo.BasePrice);
            // Wheel 100 + casing 6 + drive 5 + drive components 5.
            Assert.Equal(116, result.TotalWeight.Value);
            Assert.Equal("NA-A18-1000-200-AL-C1-SlotA-1050-1050-290-CSM3-1", result.DescriptionCode);
            // No face velocity is computed without the seasonal step, so only the low-velocity
            // warning comes back; it is also raised (by the run and by its EN 308 rerun).
            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_VELOCITY }, Codes(result));
            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_VELOCITY }, sent.Distinct());
        }

        [Fact]
        public void InputMistakesComeBackAsTheirCodesAndStopTheCalculation()
        {
            IDorviRixCalculator calculator = Calculator();
            List<DorviRixMessageCode> sent = new List<DorviRixMessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);
            void Check(Action<DorviRixInputData> change, params DorviRixMessageCode[] expected)
            {
                DorviRixMResultData result = calculator.Calculate(Input(change));
                Assert.Equal(expected, Codes(result));
                // Stopped before configuration, price and code.
                Assert.Null(result.ResultConfiguration);
                Assert.Null(result.DescriptionCode);
                // Validate's messages only come back on the result; OnMessageSent carries the
                // result checks (CreateMessageWithArgs) alone.
                Assert.Empty(sent.Intersect(expected));
            }

            Check(i => i.S_Airflow = 0.5, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO);
            Check(i => i.E_Airflow = 1700, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO);
            // With massflows on both sides the airflows are not checked, the massflows are.
            Check(i => { i.S_Airflow = 0; i.S_Massflow = 1; i.E_Massflow = 1; }, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW);
            Check(i => { i.S_Massflow = 1204; i.E_Massflow = 2000; }, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW_RATIO);
            Check(i => i.S_Temperature = -45, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_TEMPERATURE);
            Check(i => i.E_Temperature = -10, DorviRixMessageCode.REC_ERROR_WINTER_TEMPERATURE_INVERSION, DorviRixMessageCode.REC_ERROR_WINTER_MOISTURE_INVERSION);
            Check(i => { i.Season = DorviRixSeason.SUMMER; i.S_Temperature = 20; i.E_Temperature = 25; i.S_RelativeHumidity = 60; }, DorviRixMessageCode.REC_ERROR_SUMMER_TEMPERATURE_INVERSION);
            Check(i => { i.S_Temperature = 20; i.S_RelativeHumidity = 90; i.E_RelativeHumidity = 20; }, DorviRixMessageCode.REC_ERROR_WINTER_MOISTURE_INVERSION);
            Check(i => i.S_RelativeHumidity = 120, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_RELATIVE_HUMIDITY);
            Check(i => { i.Season = DorviRixSeason.SUMMER; i.S_Temperature = 30; i.E_Temperature = 25; i.S_RelativeHumidity = 20; i.E_RelativeHumidity = 80; }, DorviRixMessageCode.REC_ERROR_SUMMER_MOISTURE_INVERSION);
            // Wheel rows reach 2000 mm: 2200 is out of range in a casing, in range without one.
            Check(i => i.InputConfigurationObject.WheelObject.WheelDiameter = 2200, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_WHEEL_DIAMETER);
            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_VELOCITY }, Codes(calculator.Calculate(Input(i => { i.InputConfigurationObject.WheelObject.WheelDiameter = 2200; i.InputConfigurationObject.CasingObject.CasingType = DorviRixCasingType.WithoutCasing; }))));
            Check(i => { i.InputConfigurationObject.WheelObject.WheelWidth = DorviRixWheelWidth.WW_250; i.InputConfigurationObject.WheelObject.WheelWaveHeight = DorviRixWheelWaveHeight.A17; }, DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT);
            // Each of the two keeps its own component.
            Assert.Equal(2, calculator.Calculate(Input(i => { i.InputConfigurationObject.WheelObject.WheelWidth = DorviRixWheelWidth.WW_250; i.InputConfigurationObject.WheelObject.WheelWaveHeight = DorviRixWheelWaveHeight.A17; })).OperationMessages.Select(m => m.Message).Distinct().Count());
            // Manual casing: 1020 high leaves 20 mm beside a 1000 wheel (50 needed); 600 long is
            // past the longest casing (250 wheel + 250).
            Check(i => { i.InputConfigurationObject.ConfigurationType = DorviRixRotaryConfigurationType.Manual; i.InputConfigurationObject.CasingObject.CasingWidth = 1300; i.InputConfigurationObject.CasingObject.CasingHeight = 1020; i.InputConfigurationObject.CasingObject.CasingLength = 600; }, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_CASING_DIMENSION, DorviRixMessageCode.REC_ERROR_CASING_SIZING_AND_WHEEL_DIAMETER);
            // Sorption wheel in arrangement E (with purge sector) without the larger purge.
            Check(i => { i.InputConfigurationObject.WheelObject.WheelSurfaceType = DorviRixWheelSurfaceType.SORPTION; i.InputConfigurationObject.CasingObject.ArrangementType = DorviRixArrangementType.SlotE; }, DorviRixMessageCode.REC_ERROR_LARGER_PURGE_SECTOR_REQUIRED);
            // A missing configuration part is reported, not dereferenced.
            Check(i => i.InputConfiguration = null, DorviRixMessageCode.REC_ERROR_NULL);
            Check(i => { i.InputConfigurationObject.ConfigurationType = DorviRixRotaryConfigurationType.Manual; i.InputConfigurationObject.Wheel = null; }, DorviRixMessageCode.REC_ERROR_NULL, DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_CASING_DIMENSION);
            Check(i => i.InputConfigurationObject.Casing = null, DorviRixMessageCode.REC_ERROR_NULL);
        }

        [Fact]
        public void TheoreticalCalculationGoesOnDespiteErrorsAndWarningsNeverStop()
        {
            IDorviRixCalculator calculator = Calculator();

            DorviRixMResultData theoretical = calculator.Calculate(Input(i => { i.S_Airflow = 0.5; i.AllowTheoreticalCalculation = true; }));
            DorviRixMResultData insulated = calculator.Calculate(Input(i => i.InputConfigurationObject.CasingObject.WithInsulation = true));

            Assert.Contains(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW, Codes(theoretical));
            Assert.Equal("NA-A18-1000-200-AL-C1-SlotA-1050-1050-290-CSM3-1", theoretical.DescriptionCode);
            Assert.Equal(1287, theoretical.PriceInfo.BasePrice);
            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_INSULATION_PRICE_AND_WEIGHT, DorviRixMessageCode.REC_WARNING_VELOCITY }, Codes(insulated));
            Assert.EndsWith("-CSM3-1-N", insulated.DescriptionCode);
            // Insulation asks for price confirmation, which shows the base price as zero.
            Assert.Equal(0, insulated.PriceInfo.BasePrice);
        }

        [Fact]
        public void MassflowInputRebuildsTheAirflows()
        {
            // No airflows given; at 101325 Pa air weighs 1.204 kg/m³.
            DorviRixMResultData result = Calculator().Calculate(Input(i => { i.S_Airflow = 0; i.E_Airflow = 0; i.S_Massflow = 1204; i.E_Massflow = 1806; }));

            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_VELOCITY }, Codes(result));
            Assert.Equal(1000, result.S_Airflow.Value, 0.01);
            Assert.Equal(1500, result.E_Airflow.Value, 0.01);
        }

        [Fact]
        public void CalculationTakesAndGivesTheUnitsSet()
        {
            IDorviRixCalculator calculator = Calculator();
            IPhysicalQuantitiesProvider units = calculator.PhysicalQuantitiesProvider;
            units.Set(units.CubicFootPerMinute, PhysicalQuantityType.AIRFLOW);
            units.Set(units.Fahrenheit, PhysicalQuantityType.TEMPERATURE);
            units.Set(units.Pound, PhysicalQuantityType.WEIGHT);

            // 588.6 cfm is 1000 m³/h; 23 °F and 71.6 °F are −5 °C and 22 °C.
            DorviRixMResultData result = calculator.Calculate(Input(i => { i.S_Airflow = 588.6; i.E_Airflow = 588.6; i.S_Temperature = 23; i.E_Temperature = 71.6; }));

            Assert.Equal(new[] { DorviRixMessageCode.REC_WARNING_VELOCITY }, Codes(result));
            Assert.Equal((units.CubicFootPerMinute, 588.6), (result.S_Airflow.Measure, Math.Round(result.S_Airflow.Value, 1)));
            Assert.Equal((units.Fahrenheit, 23.0), (result.S_Temperature.Measure, Math.Round(result.S_Temperature.Value, 6)));
            // The 116 kg of the SI run, in pounds; the sizing and the price are the same.
            Assert.Equal((units.Pound, 255.7), (result.TotalWeight.Measure, Math.Round(result.TotalWeight.Value, 1)));
            Assert.Equal(1287, result.PriceInfo.BasePrice);
            Assert.Equal("NA-A18-1000-200-AL-C1-SlotA-1050-1050-290-CSM3-1", result.DescriptionCode);
        }

        [Fact]
        public void CasingIsSizedByWheelByCasingOrManually()
        {
            IDorviRixCalculator calculator = Calculator();
            double[] Size(Action<EldaRiaInputConfiguration> change)
            {
                DorviRixMResultData result = calculator.Calculate(Input(i => { i.AllowTheoreticalCalculation = true; change(i.InputConfigurationObject); }));
                IDorviRixResultCasingConfiguration casing = result.ResultConfiguration.Casing;
                return new[] { result.ResultConfiguration.Wheel.WheelDiameter, casing.CasingWidth, casing.CasingHeight, casing.CasingLength, casing.WheelCasingDifference };
            }
            Action<EldaRiaInputConfiguration> Casing(DorviRixRotaryConfigurationType type, double width, double height, double length)
            {
                return c => { c.ConfigurationType = type; c.CasingObject.CasingWidth = width; c.CasingObject.CasingHeight = height; c.CasingObject.CasingLength = length; };
            }

            Assert.Equal(new[] { 1000d, 1050, 1050, 290, 50 }, Size(c => { }));
            // By casing: the wheel is the short side less the 50 mm clearance.
            Assert.Equal(new[] { 1150d, 1300, 1200, 290, 50 }, Size(Casing(DorviRixRotaryConfigurationType.ByCasing, 1300, 1200, 0)));
            // Manual: widened to wheel + 50, length held between wheel width + 90 and + 250.
            Assert.Equal(new[] { 1000d, 1050, 1050, 290, 50 }, Size(Casing(DorviRixRotaryConfigurationType.Manual, 1030, 1020, 200)));
            Assert.Equal(new[] { 1000d, 1100, 1100, 450, 100 }, Size(Casing(DorviRixRotaryConfigurationType.Manual, 1100, 1100, 600)));
        }

        [Fact]
        public void DriveTheLicenceLacksIsReportedWithTheTypesItHas()
        {
            IDorviRixCalculator calculator = Calculator();
            Action<DorviRixInputData> vsm3 = i => i.InputConfiguration.MotorDrive.MotorDriveType = DorviRixMotorDriveType.VSM3;

            DorviRixMResultData result = calculator.Calculate(Input(vsm3));
            DorviRixMResultData theoretical = calculator.Calculate(Input(i => { vsm3(i); i.AllowTheoreticalCalculation = true; }));

            IDorviRixOperationMessage message = result.OperationMessages[0];
            Assert.Equal(DorviRixMessageCode.REC_ERROR_WRONG_MOTOR_DRIVE_TYPE, message.Code);
            Assert.Equal("[CSM3]", message.Arguments[1].ToString());
            // The error resets the result to its messages.
            Assert.Null(result.ResultConfiguration);
            Assert.Null(result.DescriptionCode);
            // Calculated anyway: the drive type stays, with no licensed drive and no electrical
            // data, and the missing drive price zeroes the total.
            Assert.Equal(DorviRixMotorDriveType.VSM3, theoretical.ResultConfiguration.MotorDrive.MotorDriveType);
            Assert.Null(theoretical.ResultConfiguration.MotorDrive.MotorDrive);
            Assert.Null(theoretical.ResultConfiguration.MotorDrive.Component);
            Assert.Equal(0, theoretical.PriceInfo.BasePrice);
            Assert.EndsWith("-VSM3-1", theoretical.DescriptionCode);
        }

        [Fact]
        public void ProductCodeCarriesCasingOptionsAndTheDeltaSuffix()
        {
            IDorviRixCalculator calculator = Calculator();

            string panelsDelta = calculator.Calculate(Input(i => { i.InputConfigurationObject.CasingObject.WithEnclosingPanels = true; ((EldaRiaInputMotorDriveConfiguration)i.InputConfiguration.MotorDrive).IsMDelta = true; })).DescriptionCode;
            DorviRixMResultData purge = calculator.Calculate(Input(i => { i.InputConfigurationObject.WheelObject.WheelSurfaceType = DorviRixWheelSurfaceType.SORPTION; i.InputConfigurationObject.CasingObject.ArrangementType = DorviRixArrangementType.SlotE; i.InputConfigurationObject.CasingObject.WithLargerPurge = true; }));
            DorviRixMResultData wheelOnly = calculator.Calculate(Input(i => i.InputConfigurationObject.CasingObject.CasingType = DorviRixCasingType.WithoutCasing));

            Assert.Equal("NA-A18-1000-200-AL-C1-SlotA-1050-1050-290-CSM3-1-E-MDELTA", panelsDelta);
            Assert.Equal("NA-A18-1000-200-SR-C1-SlotE-1050-1050-290-CSM3-1-B", purge.DescriptionCode);
            Assert.Equal(20, purge.ResultConfiguration.RotorRpm);
            // No casing: no casing or drive fields in the code, and only wheel 1000 + bearing 10
            // priced (plus the margin), wheel weight 100.
            Assert.Equal("NA-A18-1000-200-AL-U0", wheelOnly.DescriptionCode);
            Assert.Equal(1111, wheelOnly.PriceInfo.BasePrice);
            Assert.Equal(100, wheelOnly.TotalWeight.Value);
        }
    }
}
