/*
 * Exercises the rotary calculator that DorviRixPlatformBuilder hands out, covering its providers
 * and the component ranges and options it derives from licence data. It also covers barometric
 * pressure changes with their events and messages, conversion between airflow and massflow, and
 * how these figures follow the units set on the quantities provider. Tests that need licence data
 * start from DorviRixLicence.Build, which loads rows for five wheel diameters from 500 to 2500 mm.
 * The calculator keeps state between calls: a pressure change alters later conversions, and the
 * unit system set on the provider alters later ranges, messages and pressure values, so the steps
 * within a test must run in the order shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DorviRixCalculation;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message.Enum;
using Xunit;

namespace Tests
{
    public class DorviRixCalculatorTests
    {
        [Fact]
        public void BuilderHandsOutOneCalculatorWithItsProviders()
        {
            // The builder is disposed when the block ends, after both calls to Build have been
            // checked.
            using (DorviRixPlatformBuilder builder = new DorviRixPlatformBuilder())
            {
                IDorviRixCalculator calculator = builder.Build();
                // Build returns the same instance on every call, so the calculator and its
                // providers are shared by everyone who uses this builder.
                Assert.Same(calculator, builder.Build());
                // Lengths default to millimetres, and no custom licence is present until one is
                // loaded.
                Assert.Equal("mm", calculator.PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH));
                Assert.Equal(".receri", calculator.LicenseProvider.LicenseFileExtension);
                Assert.False(calculator.LicenseProvider.IsCustomLicenseLoaded);
            }
        }

        [Fact]
        public void ComponentsGiveRangesDefaultsAndOptionsWithTheWheelRangeFromTheLicence()
        {
            // Without a licence the wheel range is null, and the casing sizes read it.
            Assert.Throws<NullReferenceException>(() => new DorviRixPlatformBuilder().Build().GetComponents());

            // With the five licence rows loaded, the wheel and casing ranges can be read; each
            // check below gives the unit, both bounds and the default.
            IDorviRixCalculator calculator = DorviRixLicence.Build();
            DorviRixComponents components = calculator.GetComponents();
            AssertRange(components.Airflow, "m³/h", 1, 100000, 300);
            // The massflow bounds are the airflow bounds at 1.204 kg/m³: 1 gives 1.204, 100000
            // gives 120400, and the default of 300 gives 361.2.
            AssertRange(components.Massflow, "kg/h", 1.204, 120400, 361.2);
            AssertRange(components.WinterSupplyTemperature, "°C", -40, 70, -5);
            AssertRange(components.SummerSupplyTemperature, "°C", -40, 70, 35);
            AssertRange(components.WinterSupplyRelativeHumidity, "%", 0, 100, 80);
            AssertRange(components.BarometricPressure, "Pa", 36930, 108257, 101325);
            AssertRange(components.Altitude, "m", -563, 8657, 0);
            // The licence rows run from 500 to 2500 mm; a casing is 50 to 500 mm larger, and its
            // length runs from the narrowest wheel width (80 mm) plus 90 to the widest (250 mm)
            // plus 250.
            AssertRange(components.WheelDiameter, "mm", 500, 2500, 1000);
            AssertRange(components.WheelDiameterWithoutCasing, "mm", 350, 2500, 1000);
            // Width: the smallest row, 500, plus 50 gives 550, and the largest, 2500, plus 500
            // gives 3000. Length: 80 + 90 = 170 and 250 + 250 = 500. Neither casing range has its
            // default checked.
            AssertRange(components.CasingWidthRange, "mm", 550, 3000, null);
            AssertRange(components.CasingLengthRange, "mm", 170, 500, null);
            // Face velocity is checked only by its bounds, which are in m/s.
            Assert.Equal((0.5, 5.0), (components.VelocityFace.MinValue.Value, components.VelocityFace.MaxValue.Value));
            // Available is a flag value, so several options are held together as one OR-ed value.
            Assert.Equal(DorviRixWheelType.RHX | DorviRixWheelType.RHE, components.WheelType.Available);
            Assert.Equal(DorviRixWheelWidth.WW_200, components.WheelWidth.Available);
            Assert.Equal(DorviRixWheelWaveHeight.A16, components.WheelWaveHeight.DefaultValue);
            Assert.Equal(DorviRixCasingType.GalvanizedSteel, components.CasingType.Available);
            Assert.Equal(DorviRixMotorDriveType.CSM3, components.MotorDriveType.Available);
            // Without input data there is no wheel to choose a drive for.
            Assert.Null(components.MotorDrive.Value);

            // Input data adds the licence's drive for its wheel: the row of its diameter, or else
            // the next larger one. The ranges stay.
            DorviRixInputData input = DorviRixLicence.Input();
            // The input asks for a 1000 mm wheel, whose own row carries drive D1000.
            Assert.Equal("D1000", calculator.GetComponents(input).MotorDrive.Value.Id);
            input.InputConfiguration.Wheel.WheelDiameter = 1200;
            DorviRixComponents forInput = calculator.GetComponents(input);
            // No row exists for 1200 mm, so the drive of the 1500 mm row is taken.
            Assert.Equal("D1500", forInput.MotorDrive.Value.Id);
            Assert.Equal(DorviRixMotorDriveType.CSM3, forInput.MotorDriveType.Available);
            AssertRange(forInput.WheelDiameter, "mm", 500, 2500, 1000);
        }

        [Fact]
        public void BarometricPressureChangesWithinItsRange()
        {
            // The pressure events and the getter and setter are used here through the concrete
            // type.
            DorviRixCalculator calculator = (DorviRixCalculator)new DorviRixPlatformBuilder().Build();
            List<(double, bool)> changes = new List<(double, bool)>();
            // Each update event records the new value and whether it differs from the standard
            // 101325 Pa.
            calculator.OnBarometricPressureUpdated += (s, e) => changes.Add((e.ActualValue.Value, e.IsNotStandard));
            List<(DorviRixMessageCode, object[])> sent = new List<(DorviRixMessageCode, object[])>();
            calculator.OnMessageSent += (s, e) => sent.Add((e.Result.Code, e.Result.Arguments));

            // A new calculator starts at standard pressure.
            Assert.Equal(101325, calculator.GetBarometricPressure().Value);
            // The value is cut to whole pascals before the range check.
            Assert.True(calculator.ChangeBarometricPressure(90000.7));
            Assert.Equal(90000, calculator.GetBarometricPressure().Value);
            // 108257.9 is cut to 108257, which is the upper bound itself, so the bound is
            // inclusive.
            Assert.True(calculator.ChangeBarometricPressure(108257.9));
            // 36929.9 is cut to 36929, one below the lower bound, so the call fails, the value
            // resets to 101325 and the out-of-range message is sent.
            Assert.False(calculator.ChangeBarometricPressure(36929.9));
            Assert.Equal(101325, calculator.GetBarometricPressure().Value);

            // SetBarometricPressure checks without cutting and sends no message.
            calculator.SetBarometricPressure(new PhysicalQuantity { Measure = "Pa", Type = PhysicalQuantityType.PRESSURE, Value = 95000.5 });
            Assert.Equal(95000.5, calculator.GetBarometricPressure().Value);
            // 108258 lies above the upper bound, so the value falls back to standard; as noted
            // above, SetBarometricPressure sends no message.
            calculator.SetBarometricPressure(new PhysicalQuantity { Measure = "Pa", Type = PhysicalQuantityType.PRESSURE, Value = 108258 });
            Assert.Equal(101325, calculator.GetBarometricPressure().Value);

            // All five changes raised the update event, including the two refusals; each reset
            // reports false for being non-standard.
            Assert.Equal(new[] { (90000.0, true), (108257.0, true), (101325.0, false), (95000.5, true), (101325.0, false) }, changes);
            (DorviRixMessageCode code, object[] arguments) = Assert.Single(sent);
            Assert.Equal(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_BAROMETRIC_PRESSURE, code);
            // The message arguments are the two bounds, each written as value, space, unit.
            Assert.Equal(new object[] { "36930 Pa", "108257 Pa" }, arguments);
        }

        [Fact]
        public void AirflowAndMassflowConvertAtTheAirDensityOfTheBarometricPressure()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();

            // Dry air at 20 °C, p / (287 · 293.15) less a small correction: 1.204 kg/m³ at 101325 Pa.
            PhysicalQuantity massflow = calculator.ConvertAirlfowToMassflow(1000);
            PhysicalQuantity airflow = calculator.ConvertMassflowToAirlfow(massflow.Value);
            Assert.Equal(("kg/h", PhysicalQuantityType.MASSFLOW), (massflow.Measure, massflow.Type));
            // 1000 m³/h at 1.204 kg/m³ gives 1204 kg/h, and the reverse conversion returns 1000
            // m³/h.
            Assert.Equal(1204.0, massflow.Value, 1);
            Assert.Equal(("m³/h", PhysicalQuantityType.AIRFLOW), (airflow.Measure, airflow.Type));
            Assert.Equal(1000, airflow.Value, 9);

            Assert.True(calculator.ChangeBarometricPressure(90000));
            massflow = calculator.ConvertAirlfowToMassflow(1000);
            // Density scales with pressure: 1204 × 90000 / 101325 ≈ 1069.4 kg/h, and the reverse
            // conversion at the same pressure still gives 1000.
            Assert.Equal(1069.4, massflow.Value, 1);
            Assert.Equal(1000, calculator.ConvertMassflowToAirlfow(massflow.Value).Value, 9);
        }

        [Fact]
        public void RangesConversionsAndPressureFollowTheUnitsSet()
        {
            IDorviRixCalculator calculator = DorviRixLicence.Build();
            IPhysicalQuantitiesProvider units = calculator.PhysicalQuantitiesProvider;
            Assert.IsType<FENLANIX.Component.PhysicalQuantities.PhysicalQuantitiesProvider>(units);
            // The measures in use by default are those of the SI set.
            Assert.Equal(units.Get(PhysicalQuantitiesSystem.SI).Select(r => r.Measure), units.Get().Select(r => r.Measure));
            Assert.Equal(units.PoundsPerSquareInch, units.Get(PhysicalQuantityType.PRESSURE, PhysicalQuantitiesSystem.IMPERIAL));
            // An out-of-range pressure in SI first, so that its message arguments are there to be
            // replaced below.
            Assert.False(calculator.ChangeBarometricPressure(1));

            // One type set alone changes only its own quantities.
            units.Set(units.Inch, PhysicalQuantityType.LENGTH);
            DorviRixComponents components = calculator.GetComponents();
            // An inch is 25.4 mm, so the 500 mm lower bound becomes about 19.685 in.
            AssertRange(components.WheelDiameter, units.Inch, 500 / 25.4, 2500 / 25.4, 1000 / 25.4);
            // Airflow was not part of the length setting, so it stays in m³/h.
            AssertRange(components.Airflow, units.CubicMeterPerHour, 1, 100000, 300);

            units.Set(PhysicalQuantitiesSystem.IMPERIAL);
            Assert.Equal(units.Get(PhysicalQuantitiesSystem.IMPERIAL).Select(r => r.Measure), units.Get().Select(r => r.Measure));
            components = calculator.GetComponents();
            // -40 °C is -40 °F, 70 °C is 158 °F and the default of -5 °C is 23 °F.
            AssertRange(components.WinterSupplyTemperature, units.Fahrenheit, -40, 158, 23);
            AssertRange(components.Airflow, units.CubicFootPerMinute, units.Convert(units.CubicMeterPerHour, units.CubicFootPerMinute, 1), units.Convert(units.CubicMeterPerHour, units.CubicFootPerMinute, 100000), units.Convert(units.CubicMeterPerHour, units.CubicFootPerMinute, 300));
            AssertRange(components.BarometricPressure, units.PoundsPerSquareInch, units.Convert(units.Pascal, units.PoundsPerSquareInch, 36930), units.Convert(units.Pascal, units.PoundsPerSquareInch, 108257), units.Convert(units.Pascal, units.PoundsPerSquareInch, 101325));
            AssertRange(components.CasingWidthRange, units.Inch, 550 / 25.4, 3000 / 25.4, null);
            AssertRange(components.CasingLengthRange, units.Inch, 170 / 25.4, 500 / 25.4, null);
            Assert.Equal(units.Convert(units.MeterPerSecond, units.FeetPerMinute, 5), components.VelocityFace.MaxValue.Value, 9);
            // The winter reference keeps SI whatever the units set.
            DorviRixComponents reference = ((DorviRixCalculator)calculator).CreateComponents(null, true);
            AssertRange(reference.WinterSupplyTemperature, units.Celsius, -40, 70, -5);
            AssertRange(reference.BarometricPressure, units.Pascal, 36930, 108257, 101325);

            // 1000 cfm is 1699 m³/h, 2046 kg/h, 4510 lb/h. The table's cfm factors are rounded,
            // so the way back is 0.003 % off.
            PhysicalQuantity massflow = calculator.ConvertAirlfowToMassflow(1000);
            Assert.Equal(units.PoundPerHour, massflow.Measure);
            Assert.Equal(4510, massflow.Value, 0);
            // The tolerance of 0.05 cfm covers the rounding in the table's factors.
            Assert.Equal(1000, calculator.ConvertMassflowToAirlfow(massflow.Value).Value, 0.05);

            // Pressures are taken and given in psi; 13.05 psi is 89976 Pa.
            List<object[]> sent = new List<object[]>();
            // This handler is added after the 1 Pa refusal, so the list holds only messages sent
            // while imperial units are set.
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Arguments);
            DorviRixCalculator concrete = (DorviRixCalculator)calculator;
            // 13.05 psi is 89976 Pa, which lies within 36930 to 108257 Pa, so the change is
            // accepted and read back in psi.
            Assert.True(calculator.ChangeBarometricPressure(13.05));
            Assert.Equal(units.Convert(units.Pascal, units.PoundsPerSquareInch, 89976), concrete.GetBarometricPressure().Value, 9);
            // 5 psi is about 34474 Pa, below 36930 Pa, so the change is refused and one message
            // with both bounds in psi is sent.
            Assert.False(calculator.ChangeBarometricPressure(5));
            Assert.All(Assert.Single(sent), a => Assert.EndsWith(" psi", (string)a));
            Assert.Equal(2, sent[0].Length);
            // The setter takes the quantity in its own measure, and the value reads back as 13 psi
            // to six places.
            concrete.SetBarometricPressure(new PhysicalQuantity { Measure = units.PoundsPerSquareInch, Type = PhysicalQuantityType.PRESSURE, Value = 13 });
            Assert.Equal(13, concrete.GetBarometricPressure().Value, 6);
        }

        /// <summary>
        /// Checks that both bounds carry the given unit, then that the bounds and, when one is
        /// given, the default match the expected figures.
        /// </summary>
        private static void AssertRange(EldaRiaComponentRangeValue<PhysicalQuantity> range, string unit, double min, double max, double? defaultValue)
        {
            Assert.Equal((unit, unit), (range.MinValue.Measure, range.MaxValue.Measure));
            // Some figures are floats in the code, so they match to about 1e-5.
            Assert.Equal(min, range.MinValue.Value, 1e-4 * Math.Max(1, Math.Abs(min)));
            Assert.Equal(max, range.MaxValue.Value, 1e-4 * Math.Max(1, Math.Abs(max)));
            if (defaultValue.HasValue)
                Assert.Equal(defaultValue.Value, range.DefaultValue.Value, 1e-4 * Math.Max(1, Math.Abs(defaultValue.Value)));
        }
    }
}
