using System.Collections.Generic;
using System.Linq;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using NORLELIN.Enums;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own calculator, so units and pressure set in one test never leak into
    /// another.
    /// </summary>
    public class NordeVexCalculatorTests
    {
        [Fact]
        public void ExchangerDimensionsComeFromTheSizingOrFromTheModel()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexInputData input = NordeVexLicence.Input(calculator);
            // A requested width of 3000 is split into 3 blocks; TotalWidth keeps the 3000 asked
            // for, while Width and Height are expected as 700 and 477.
            input.Width = 3000;

            ICounterflowExchangerDimensions sized = calculator.GetExchangerPhysicalDimensions(input);
            Assert.Equal(3, sized.BlocksCount);
            Assert.Equal(3000, sized.TotalWidth.Value);
            Assert.Equal(700, sized.Width.Value);
            Assert.Equal(477, sized.Height.Value);

            // Without a licence the calculation fails, and the model's geometry with the raw width
            // comes back.
            ICounterflowCalculator unlicensed = new NordeVexPlatformBuilder().Build();
            // Input uses model index 5 at width 1000, so the fallback reports one block and that
            // same 1000 as the total width.
            ICounterflowExchangerDimensions fallback = unlicensed.GetExchangerPhysicalDimensions(NordeVexLicence.Input(unlicensed));
            Assert.Equal(1, fallback.BlocksCount);
            Assert.Equal(1000, fallback.TotalWidth.Value);
            Assert.Equal(700, fallback.Depth.Value);
            Assert.Equal(477, fallback.Height2.Value);
            // Depth 700 and Height2 477 equal the sized Width and Height above.
            Assert.Equal(305, fallback.InnerWidth.Value);
        }

        [Fact]
        public void BarometricPressureChangesWithinItsRange()
        {
            ICounterflowCalculator calculator = new NordeVexPlatformBuilder().Build();
            List<(double, bool)> changes = new List<(double, bool)>();
            calculator.OnBarometricPressureChanged += (s, e) => changes.Add((e.Value.Value, e.IsStandard));
            List<MessageCode> sent = new List<MessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);

            // While units are metric the values are read as pascals: 90000 is accepted, 36929 and
            // 108258 are refused and leave 90000 stored.
            Assert.True(calculator.ChangeBarometricPressure(90000));
            Assert.Equal(90000, calculator.BarometricPressure.Value);
            Assert.False(calculator.ChangeBarometricPressure(36929));
            Assert.False(calculator.ChangeBarometricPressure(108258));
            Assert.Equal(90000, calculator.BarometricPressure.Value);
            Assert.True(calculator.ChangeBarometricPressure(101325));

            // The event fires only for accepted values, and IsStandard is true only for 101325 Pa.
            Assert.Equal(new[] { (90000.0, false), (101325.0, true) }, changes);
            // Each refused value sends exactly one message, in call order: the low one first, then
            // the high one.
            Assert.Equal(new[] { MessageCode.CEC_ERROR_CODE_4, MessageCode.CEC_ERROR_CODE_5 }, sent);

            // The limits are given in the units currently set.
            calculator.PhysicalQuantitiesProvider.Set(PhysicalQuantitiesSystem.IMPERIAL);
            // 80 °C is 176 °F, since 80 × 9/5 + 32 = 176.
            Assert.Equal(176, calculator.MaximumTemperature.Value, 9);
            Assert.Equal("°F", calculator.MinimumTemperature.Measure);
            // 10000 mm at 25.4 mm per inch is about 393.7 in.
            Assert.Equal(10000 / 25.4, calculator.MaximumHeatExchangerTotalWidth.Value, 9);
            Assert.Equal(calculator.PhysicalQuantitiesProvider.Convert(calculator.PhysicalQuantitiesProvider.Pascal, calculator.PhysicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), 1700), calculator.MaximumPressureDifference.Value);
            // 13.05 is read in the imperial pressure unit and is about 89976 Pa, inside the
            // accepted range; precision 0 compares whole pascals.
            Assert.True(calculator.ChangeBarometricPressure(13.05));
            Assert.Equal(89976, calculator.PhysicalQuantitiesProvider.Convert(calculator.PhysicalQuantitiesProvider.Get(PhysicalQuantityType.PRESSURE), calculator.PhysicalQuantitiesProvider.Pascal, calculator.BarometricPressure.Value), 0);
        }

        [Fact]
        public void AirflowAndMassflowConvertAtStandardDensity()
        {
            ICounterflowCalculator calculator = new NordeVexPlatformBuilder().Build();

            // 1000 m³/h landing between 1190 and 1210 kg/h implies a density of 1.19 to 1.21
            // kg/m³.
            PhysicalQuantity massflow = calculator.ConvertAirlfowToMassflow(1000);
            PhysicalQuantity airflow = calculator.ConvertMassflowToAirlfow(massflow.Value);

            Assert.Equal(PhysicalQuantityType.MASSFLOW, massflow.Type);
            Assert.Equal("kg/h", massflow.Measure);
            Assert.InRange(massflow.Value, 1190, 1210);
            // The round trip must give back 1000 to 9 decimals, so both directions use the same
            // density.
            Assert.Equal(1000, airflow.Value, 9);
            Assert.Equal("m³/h", airflow.Measure);
        }

        [Fact]
        public void UnitsProviderConvertsAndSetsUnits()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            IPhysicalQuantitiesProvider units = calculator.PhysicalQuantitiesProvider;
            List<PhysicalQuantityEventArgs> changes = new List<PhysicalQuantityEventArgs>();
            units.OnPhysicalQuantitiesRelationsChanged += (s, e) => changes.Add(e);

            // The calculator's units come from the physical-quantities component.
            Assert.IsType<FENLANIX.Component.PhysicalQuantities.PhysicalQuantitiesProvider>(units);

            // 100 °C is 212 °F, and 1 m/s is 196.85 ft/min to four decimals.
            Assert.Equal(212, units.Convert(units.Celsius, units.Fahrenheit, 100), 9);
            Assert.Equal(1, units.Convert(units.FeetPerMinute, units.MeterPerSecond, 196.85), 4);
            PhysicalQuantity inches = units.ConvertToPhysicalQuantity(units.Millimeter, units.Inch, 254);
            Assert.Equal(10, inches.Value, 9);
            Assert.Equal(units.Inch, inches.Measure);
            Assert.Equal(PhysicalQuantityType.PRESSURE, units.GetPhysicalQuantityType(units.Pascal, units.Bar));
            Assert.Contains(units.CubicFootPerMinute, units.GetPhysicalQuantityTypeMeasures(PhysicalQuantityType.AIRFLOW));
            Assert.Equal(units.Millimeter, units.Get(PhysicalQuantityType.LENGTH));
            Assert.Equal(units.Inch, units.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.IMPERIAL));

            // Setting the imperial system makes every current unit match the imperial list and
            // raises the first change event.
            units.Set(PhysicalQuantitiesSystem.IMPERIAL);
            Assert.Equal(units.Get(PhysicalQuantitiesSystem.IMPERIAL).Select(r => r.Measure), units.Get().Select(r => r.Measure));
            // Overriding one type afterwards raises the second event, so changes[0] holds the
            // millimetre-to-inch swap from the system change.
            units.Set(units.Millimeter, PhysicalQuantityType.LENGTH);
            Assert.Equal(units.Millimeter, units.Get(PhysicalQuantityType.LENGTH));
            Assert.Equal(2, changes.Count);
            Assert.Equal(units.Millimeter, changes[0].OldValues.Single(r => r.Type == PhysicalQuantityType.LENGTH).Measure);
            Assert.Equal(units.Inch, changes[0].NewValue.Single(r => r.Type == PhysicalQuantityType.LENGTH).Measure);

            // A calculation takes and gives its values in the units set.
            NordeVexInputData input = NordeVexLicence.Input(calculator);
            // S_Temperature 23 is also read as °F, which is -5 °C, the same as the default input;
            // 22 °C converts to 71.6 °F.
            input.S_Airflow = input.E_Airflow = units.Convert(units.CubicMeterPerHour, units.CubicFootPerMinute, 1000);
            input.S_Temperature = 23;
            input.E_Temperature = units.Convert(units.Celsius, units.Fahrenheit, 22);
            NordeVexMResultData result = calculator.Calculate(input, out _);
            Assert.Equal(units.CubicFootPerMinute, result.IS_StandardAirflow.Measure);
            Assert.Equal(units.Pound, result.TotalWeight.Measure);
            // Length was set back to millimetres, so the width returns as 1000 while the mass is
            // given in pounds.
            Assert.Equal(units.Millimeter, result.Width.Measure);
            Assert.Equal(1000, result.Width.Value);
            // The outlet temperature must lie between the two inlets, 23 °F and 71.6 °F.
            Assert.InRange(result.OS_TemperatureAfterHeatExchange.Value, 23, units.Convert(units.Celsius, units.Fahrenheit, 22));
        }
    }
}
