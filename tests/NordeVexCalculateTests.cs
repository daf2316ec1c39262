/*
 * Drives the counterflow calculator end to end. Each test builds a calculator, either unlicensed
 * from the platform builder or licensed through the licence helper, and takes a fresh default
 * input from the helper. It then edits a few fields and calls Calculate. It checks the returned
 * result, the out message, and the codes raised through OnMessageSent. The tests cover licence
 * gating, the heat and water balance, bypass and damper sizing, block splitting, massflow input,
 * the pressure-drop search, input validation, pressure-difference correction and energy classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENLANIX.Component.PhysicalQuantities.Enums;
using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Entities;
using NORLELIN.Enums;
using Xunit;

namespace Tests
{
    public class NordeVexCalculateTests
    {
        [Fact]
        public void WithoutLicenceCalculateEndsInTheLicenceRefusal()
        {
            // Built without a licence, so Calculate refuses to run.
            ICounterflowCalculator calculator = new NordeVexPlatformBuilder().Build();
            List<MessageCode> sent = new List<MessageCode>();
            // The handler records every code raised during a calculation, so a test can check that
            // the code also came through the event.
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);

            NordeVexMResultData result = calculator.Calculate(NordeVexLicence.Input(calculator), out NordeVexOperationMessage message);

            Assert.Null(result);
            Assert.Equal(MessageCode.CEC_ERROR_CODE_12, message.Code);
            Assert.NotNull(message.Message);
            Assert.True(message.IsError);
            // The refusal is both returned through the out message and raised as an event.
            Assert.Contains(MessageCode.CEC_ERROR_CODE_12, sent);
        }

        [Fact]
        public void LicensedCalculateGivesTheWholeResult()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexMResultData completed = null;
            calculator.OnCalculationCompleted += (s, e) => completed = e.Result;

            NordeVexMResultData result = calculator.Calculate(NordeVexLicence.Input(calculator), out NordeVexOperationMessage message);

            Assert.False(message.IsError);
            // The completion event hands over the same result instance that Calculate returns, not
            // a copy.
            Assert.Same(result, completed);
            Assert.InRange(result.DS_ExchangeEfficiencyDry.Value, 50, 100);
            Assert.InRange(result.OS_TemperatureAfterHeatExchange.Value, -5, 22);
            Assert.InRange(result.OE_TemperatureAfterHeatExchange.Value, -5, 22);
            // Winter: the warm exhaust side condenses and is saturated; the supply side keeps its water.
            Assert.True(result.DE_Condensation.Value < 0);
            Assert.Equal(0, result.DS_Condensation.Value);
            Assert.Equal(100, result.OE_RelativeHumidityAfterHeatExchange.Value);
            // Water content before and after on the supply side is equal, so no moisture moves
            // into the supply air.
            Assert.Equal(result.IS_WaterContentBeforeHeatExchange.Value, result.OS_WaterContentAfterHeatExchange.Value);
            Assert.True(result.DS_PressureDrop.Value > 0 && result.DE_PressureDrop.Value > 0);
            Assert.Equal(EnergyEfficiencyClass.H1, result.EnergyEfficiencyClass);
            Assert.False(string.IsNullOrEmpty(result.DescriptionCode));
            // With the default input the result is one block with no extras, so its price and
            // weight are the helper's single-exchanger figures.
            Assert.Equal(NordeVexLicence.ExchangerPrice, result.PriceInfo.TotalPrice);
            Assert.Equal(NordeVexLicence.ExchangerWeight, result.TotalWeight.Value);

            // Colder outside and moister inside: what the supply gains, the condensing exhaust
            // gives up.
            NordeVexInputData condensing = NordeVexLicence.Input(calculator);
            condensing.S_Temperature = -15;
            condensing.E_RelativeHumidity = 70;
            NordeVexMResultData wet = calculator.Calculate(condensing, out message);
            double gained = wet.IS_Massflow.Value * (wet.OS_EnthalpyAfterHeatExchange.Value - wet.IS_EnthalpyBeforeHeatExchange.Value);
            double given = wet.IE_Massflow.Value * (wet.IE_EnthalpyBeforeHeatExchange.Value - wet.OE_EnthalpyAfterHeatExchange.Value);
            // The precision argument 2 rounds the ratio to two decimals, so the exhaust's loss
            // must match the supply's gain to within about half a percent.
            Assert.Equal(1, given / gained, 2);
        }

        [Fact]
        public void BypassIsSizedManuallyOrAutomatically()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();

            NordeVexInputData without = NordeVexLicence.Input(calculator);
            without.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.WITHOUT, BypassPosition.A);
            NordeVexMResultData result = calculator.Calculate(without, out _);
            Assert.Null(result.ResultBypassConfiguration);
            // With no bypass the block takes the whole default width of 1000.
            Assert.Equal(1000, result.Width.Value);

            NordeVexInputData manual = NordeVexLicence.Input(calculator);
            manual.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.A, false, 200);
            result = calculator.Calculate(manual, out _);
            Assert.Equal(200, result.ResultBypassConfiguration.Width.Value);
            Assert.Equal(800, result.Width.Value);
            // The bypass is carved out of the given width: 1000 total = 800 block + 200 bypass.
            Assert.Equal(1000, result.HeatExchangerDimensions.TotalWidth.Value);
            Assert.Equal(NordeVexLicence.ExchangerPrice + NordeVexLicence.BypassPrice, result.PriceInfo.TotalPrice);

            // The automatic search starts at the model minimum (50 mm) and moves width from the
            // block to the bypass, 2 mm at a time.
            NordeVexInputData auto = NordeVexLicence.Input(calculator);
            auto.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.AUTO, BypassPosition.A);
            result = calculator.Calculate(auto, out _);
            double bypass = result.ResultBypassConfiguration.Width.Value;
            Assert.InRange(bypass, 50, 1000);
            // From the 50 mm start in 2 mm steps, every automatic width is even, e.g. 50, 52, 54.
            Assert.Equal(0, bypass % 2);
            Assert.Equal(1000 - bypass, result.Width.Value);
        }

        [Fact]
        public void DampersAreFittedOnlyToModelsThatTakeThem()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexInputDampersConfiguration dampers = new NordeVexInputDampersConfiguration(DamperShaftPosition.L, DamperShaft.ROUND_12_110, true);

            NordeVexInputData refused = NordeVexLicence.Input(calculator);
            refused.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.AUTO, BypassPosition.A, false, 0, dampers);
            // The default model does not take dampers, so the whole calculation is refused with a
            // null result.
            Assert.Null(calculator.Calculate(refused, out NordeVexOperationMessage message));
            Assert.Equal(MessageCode.CEC_ERROR_CODE_17, message.Code);

            // Model 19 is model 06 with dampers: the search starts at 50 mm and adds 35 mm, but the
            // bypass is at least the model's 110 mm.
            NordeVexInputData fitted = NordeVexLicence.Input(calculator, 18);
            fitted.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.AUTO, BypassPosition.A, false, 0, dampers);
            NordeVexMResultData result = calculator.Calculate(fitted, out message);
            Assert.False(message.IsError);
            Assert.Equal(1000, result.ResultBypassConfiguration.Width.Value + result.Width.Value);
            double bypass = result.ResultBypassConfiguration.Width.Value;
            // An automatic width above 110 must be odd. For example, 111 passes because 111 − 35 =
            // 76 is even, while 112 fails. A width of exactly 110 is accepted as the model
            // minimum.
            Assert.True(bypass == 110 || (bypass > 110 && (bypass - 35) % 2 == 0), bypass.ToString());
            // The damper spans the whole 1000 mm face as one block, not just the bypass width.
            Assert.Equal(new[] { 1000.0 }, ((NORLELIN.Results.ResultDampersConfiguration)result.ResultBypassConfiguration.ResultDamperConfiguration).GetBlockWidths());
            Assert.Equal(NordeVexLicence.ExchangerPrice + NordeVexLicence.BypassPrice + NordeVexLicence.DamperPrice + NordeVexLicence.ReturnAirDamperPrice, result.PriceInfo.TotalPrice);
            // Price and weight with dampers are the sum of four parts: exchanger, bypass, damper
            // and return-air damper.
            Assert.Equal(NordeVexLicence.ExchangerWeight + NordeVexLicence.BypassWeight + NordeVexLicence.DamperWeight + NordeVexLicence.ReturnAirDamperWeight, result.TotalWeight.Value);

            // Without a bypass no dampers are fitted, and the rest is still calculated.
            NordeVexInputData without = NordeVexLicence.Input(calculator, 18);
            // The damper request is simply dropped here rather than refused, because there is no
            // bypass to fit it to.
            without.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.WITHOUT, BypassPosition.A, false, 0, dampers);
            result = calculator.Calculate(without, out message);
            Assert.False(message.IsError);
            Assert.Null(result.ResultBypassConfiguration);
            Assert.InRange(result.OS_TemperatureAfterHeatExchange.Value, -5, 22);
        }

        [Fact]
        public void WidthSplitsIntoEqualBlocksOrAroundACentreBypass()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            List<MessageCode> sent = new List<MessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);

            NordeVexInputData wide = NordeVexLicence.Input(calculator);
            wide.Width = 2500;
            NordeVexMResultData result = calculator.Calculate(wide, out _);
            Assert.Equal(3, result.HeatExchangerDimensions.BlocksCount);
            // 2500 is over the 1000 maximum block width, so it splits into three equal blocks of
            // 833.333… each, checked to six decimals.
            Assert.All(result.HeatExchangerDimensions.BlocksWidth, b => Assert.Equal(2500 / 3.0, b.Value, 6));
            // The split is reported as an informational message, not an error.
            Assert.Contains(MessageCode.CEC_MESSAGE_CODE_1, sent);
            Assert.Equal(3 * NordeVexLicence.ExchangerPrice, result.PriceInfo.TotalPrice);

            // Antibacterial treatment adds 0.5 % of each block's weight.
            wide = NordeVexLicence.Input(calculator);
            wide.Width = 2500;
            wide.IncludeAntibacterialTreatment = true;
            // The total weight is floored: three blocks' weight times 1.005, rounded down.
            Assert.Equal(Math.Floor(3 * NordeVexLicence.ExchangerWeight * 1.005), calculator.Calculate(wide, out _).TotalWeight.Value);

            // Position C: whole maximum-width blocks, then the rest in two equal end blocks.
            NordeVexInputData centre = NordeVexLicence.Input(calculator);
            centre.Width = 3000;
            centre.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.C, false, 200);
            result = calculator.Calculate(centre, out _);
            // Worked case: 3000 − 200 bypass = 2800. That gives two whole 1000 blocks, and the
            // remaining 800 goes to two end blocks of 400.
            Assert.Equal(new[] { 1000.0, 1000.0, 400.0, 400.0 }, result.HeatExchangerDimensions.BlocksWidth.Select(b => Math.Round(b.Value, 6)));

            NordeVexInputData narrow = NordeVexLicence.Input(calculator);
            narrow.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.C, false, 200);
            result = calculator.Calculate(narrow, out _);
            // 1000 − 200 = 800 leaves no whole 1000 block, so only the two 400 end blocks remain.
            Assert.Equal(new[] { 400.0, 400.0 }, result.HeatExchangerDimensions.BlocksWidth.Select(b => b.Value));
        }

        [Fact]
        public void MassflowInputIsTurnedIntoAirflow()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexInputData input = NordeVexLicence.Input(calculator);
            // Zero airflows make the calculator take the massflow fields instead.
            input.S_Airflow = input.E_Airflow = 0;
            input.S_Massflow = input.E_Massflow = 1200;

            NordeVexMResultData result = calculator.Calculate(input, out _);

            // Both sides' standard airflow equals the calculator's own massflow conversion, to
            // nine decimals.
            Assert.Equal(calculator.ConvertMassflowToAirlfow(1200).Value, result.IS_StandardAirflow.Value, 9);
            Assert.Equal(calculator.ConvertMassflowToAirlfow(1200).Value, result.IE_StandardAirflow.Value, 9);
        }

        [Fact]
        public void RequiredPressureDropSearchesTheAirflow()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexInputData input = NordeVexLicence.Input(calculator);
            input.RequiredPressureDrop = 100;

            NordeVexMResultData result = calculator.Calculate(input, out _);

            // The search stops once the supply drop reaches the target, landing between 100 and
            // 101 Pa.
            Assert.InRange(result.DS_PressureDrop.Value, 100, 101);
            Assert.Equal(result.IS_StandardAirflow.Value, result.IE_StandardAirflow.Value);
            // Calculate writes back to the input object: after the search it is switched to
            // standard airflow.
            Assert.True(input.UseStandardAirflow);

            // The airflow found is handed on in the airflow unit set.
            calculator.PhysicalQuantitiesProvider.Set(calculator.PhysicalQuantitiesProvider.CubicFootPerMinute, PhysicalQuantityType.AIRFLOW);
            input = NordeVexLicence.Input(calculator);
            input.RequiredPressureDrop = 100;
            Assert.InRange(calculator.Calculate(input, out _).DS_PressureDrop.Value, 100, 101);
        }

        [Fact]
        public void InputMistakesComeBackAsTheirCode()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            List<MessageCode> sent = new List<MessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);
            // Each case changes one field of a fresh default input and names the code that
            // Calculate must refuse it with.
            var cases = new (Action<NordeVexInputData> change, MessageCode code)[]
            {
                (i => i.S_Temperature = -41, MessageCode.CEC_ERROR_CODE_8),
                (i => i.E_Temperature = 81, MessageCode.CEC_ERROR_CODE_8),
                (i => i.E_RelativeHumidity = 101, MessageCode.CEC_ERROR_CODE_9),
                (i => i.S_Airflow = i.E_Airflow = 0.5, MessageCode.CEC_ERROR_CODE_10),
                (i => i.E_Airflow = 1600, MessageCode.CEC_ERROR_CODE_20),
                (i => i.Width = 99, MessageCode.CEC_ERROR_CODE_6),
                (i => i.Width = 10001, MessageCode.CEC_ERROR_CODE_18),
                (i => i.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.A, false, 49), MessageCode.CEC_ERROR_CODE_13),
                (i => i.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.A, false, 1001), MessageCode.CEC_ERROR_CODE_19),
                (i => i.S_Airflow = i.E_Airflow = 6000, MessageCode.CEC_ERROR_CODE_15)
            };
            // A fresh input per case keeps one change from leaking into the next. Clearing the
            // list limits the Contains check to this run.
            foreach (var (change, code) in cases)
            {
                NordeVexInputData input = NordeVexLicence.Input(calculator);
                change(input);
                sent.Clear();

                // Boundaries shown elsewhere in these tests: a supply temperature of −40, a width
                // of 200 and a bypass of 50 are accepted, while −41, 99 and 49 here are refused.
                Assert.Null(calculator.Calculate(input, out NordeVexOperationMessage message));
                Assert.Equal(code, message.Code);
                Assert.True(message.IsError);
                Assert.Contains(code, sent);
            }
        }

        [Fact]
        public void BypassPositionFollowsTheWidth()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            List<MessageCode> sent = new List<MessageCode>();
            calculator.OnMessageSent += (s, e) => sent.Add(e.Result.Code);

            NordeVexInputData wide = NordeVexLicence.Input(calculator);
            wide.Width = 2600;
            wide.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.A, false, 200);
            // A 2600 width with a side bypass is moved to the centre, and the move is reported
            // with its own message.
            Assert.Equal(BypassPosition.C, calculator.Calculate(wide, out _).ResultBypassConfiguration.Position);
            Assert.Contains(MessageCode.CEC_MESSAGE_CODE_12, sent);

            NordeVexInputData narrow = NordeVexLicence.Input(calculator);
            narrow.Width = 450;
            narrow.InputBypassConfiguration = new NordeVexInputBypassConfiguration(BypassType.MANUAL, BypassPosition.C, false, 100);
            // At 450 the centre bypass is moved back to position A.
            Assert.Equal(BypassPosition.A, calculator.Calculate(narrow, out _).ResultBypassConfiguration.Position);
            Assert.Contains(MessageCode.CEC_MESSAGE_CODE_13, sent);
        }

        [Fact]
        public void PressureDifferenceCorrectsTheDropsAbove200Pa()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexMResultData plain = calculator.Calculate(NordeVexLicence.Input(calculator), out _);
            // Runs a fresh default input with the given pressure difference and returns the supply
            // or exhaust drop.
            double Drop(double difference, bool supply)
            {
                NordeVexInputData input = NordeVexLicence.Input(calculator);
                input.PressureDifference = difference;
                NordeVexMResultData result = calculator.Calculate(input, out _);
                return supply ? result.DS_PressureDrop.Value : result.DE_PressureDrop.Value;
            }

            // A difference of +200 on supply or −200 on exhaust leaves the drop exactly as without
            // any difference.
            Assert.Equal(plain.DS_PressureDrop.Value, Drop(200, true));
            Assert.Equal(plain.DE_PressureDrop.Value, Drop(-200, false));
            // A positive difference raises the supply drop and lowers the exhaust drop; a negative
            // one does the reverse.
            Assert.True(Drop(1000, true) > plain.DS_PressureDrop.Value);
            Assert.True(Drop(1000, false) < plain.DE_PressureDrop.Value);
            Assert.True(Drop(-1000, true) < plain.DS_PressureDrop.Value);
            Assert.True(Drop(-1000, false) > plain.DE_PressureDrop.Value);
        }

        [Fact]
        public void EnergyClassFollowsTheRatedEfficiency()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            List<EnergyEfficiencyClass> classes = new List<EnergyEfficiencyClass>();
            foreach (double airflow in new[] { 100.0, 200, 300, 350 })
            {
                // Model index 0, a narrow 200 width, PD_3 plates and very cold air give the
                // settings for stepping down through the classes.
                NordeVexInputData input = NordeVexLicence.Input(calculator, 0);
                input.S_Airflow = input.E_Airflow = airflow;
                input.Width = 200;
                input.PlatesDistance = PlatesDistance.PD_3;
                input.S_Temperature = -40;
                input.E_Temperature = -35;
                NordeVexMResultData result = calculator.Calculate(input, out _);
                double efficiency = result.EnergyEfficiency.Value;
                // Thresholds: above 70.9 gives H1, above 63.9 H2, above 54.9 H3, otherwise H4. For
                // example, 65 gives H2.
                EnergyEfficiencyClass expected = efficiency > 70.9 ? EnergyEfficiencyClass.H1 : efficiency > 63.9 ? EnergyEfficiencyClass.H2 : efficiency > 54.9 ? EnergyEfficiencyClass.H3 : EnergyEfficiencyClass.H4;
                Assert.Equal(expected, result.EnergyEfficiencyClass);
                classes.Add(result.EnergyEfficiencyClass);
            }
            // Raising the airflow from 100 to 350 lowers the efficiency one class per step, H1 to
            // H4.
            Assert.Equal(new[] { EnergyEfficiencyClass.H1, EnergyEfficiencyClass.H2, EnergyEfficiencyClass.H3, EnergyEfficiencyClass.H4 }, classes);
        }

        [Fact]
        public void LicenceDatesGateTheCalculation()
        {
            // A licence that only starts tomorrow refuses with its own not-begun code.
            ICounterflowCalculator notBegun = NordeVexLicence.Build(DateTime.Now.AddDays(1), DateTime.Now.AddDays(100));
            Assert.Null(notBegun.Calculate(NordeVexLicence.Input(notBegun), out NordeVexOperationMessage message));
            Assert.Equal(MessageCode.CEC_ERROR_CODE_LICENSE_NOT_BEGIN, message.Code);
            Assert.True(message.IsError);

            ICounterflowCalculator expired = NordeVexLicence.Build(DateTime.Now.AddDays(-100), DateTime.Now.AddDays(-1));
            Assert.Null(expired.Calculate(NordeVexLicence.Input(expired), out message));
            // An expired licence gives the same code as running with no licence at all.
            Assert.Equal(MessageCode.CEC_ERROR_CODE_12, message.Code);

            // Fourteen days or fewer left: the result comes with a warning.
            ICounterflowCalculator expiring = NordeVexLicence.Build(DateTime.Now.AddDays(-100), DateTime.Now.AddDays(10));
            // With ten days left the result is still produced, and the out message carries a
            // non-error warning.
            Assert.NotNull(expiring.Calculate(NordeVexLicence.Input(expiring), out message));
            Assert.Equal(MessageCode.CEC_MESSAGE_CODE_11, message.Code);
            Assert.False(message.IsError);
        }
    }
}
