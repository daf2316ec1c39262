/*
 * Runs one sizing from the command line, choosing the counterflow or the rotary calculator by the
 * first word; each builder sits in a using block and is disposed when its path returns. The exit
 * code tells the outcome: 0 after a printed result, 1 when the calculation fails, 2 for an
 * unrecognised command line. The counterflow path learns of failure from a null result with an out
 * message, the rotary path from an exception or from IsError, and the rotary path also prints each
 * message the calculator sends.
 */
using System;
using System.Globalization;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Enums;

namespace Example
{
    // Does the host program's part: builds a calculator, lists its models or asks its components,
    // converts one value and sizes the exchanger given on the command line.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The count includes the mode word: counterflow takes a model name and seven numbers,
            // rotary a wheel diameter and six more numbers.
            if (args.Length == 9 && args[0] == "counterflow")
            {
                return Counterflow(args);
            }
            if (args.Length == 8 && args[0] == "rotary")
            {
                return Rotary(args);
            }
            // Any other count or first word lands here, and the usage text goes to standard error.
            Console.Error.WriteLine("usage: counterflow <model> <width mm> <supply m³/h> <exhaust m³/h> <supply °C> <exhaust °C> <supply %RH> <exhaust %RH>");
            Console.Error.WriteLine("       rotary <wheel diameter mm> <supply m³/h> <exhaust m³/h> <supply °C> <exhaust °C> <supply %RH> <exhaust %RH>");
            return 2;
        }

        private static int Counterflow(string[] args)
        {
            using (NordeVexPlatformBuilder builder = new NordeVexPlatformBuilder())
            {
                ICounterflowCalculator calculator = builder.Build();
                foreach (ICounterflowModel model in calculator.ModelsProvider.Models)
                {
                    Console.WriteLine("model " + model.Name);
                }
                IPhysicalQuantitiesProvider units = calculator.PhysicalQuantitiesProvider;
                // The units provider converts from m³/h to cfm; 1000 m³/h comes out at about 588.6
                // cfm.
                Console.WriteLine("1000 m³/h = " + units.ConvertToPhysicalQuantity(units.CubicMeterPerHour, units.CubicFootPerMinute, 1000).ToString(1));

                // Filled in usage order: model name, width, then the supply and exhaust airflow,
                // temperature and relative humidity.
                NordeVexInputData input = new NordeVexInputData
                {
                    ModelName = args[1],
                    Width = Number(args[2]),
                    S_Airflow = Number(args[3]),
                    E_Airflow = Number(args[4]),
                    S_Temperature = Number(args[5]),
                    E_Temperature = Number(args[6]),
                    S_RelativeHumidity = Number(args[7]),
                    E_RelativeHumidity = Number(args[8])
                };
                NordeVexOperationMessage message;
                // A null result means failure, and only then is message read for its code.
                NordeVexMResultData result = calculator.Calculate(input, out message);
                if (result == null)
                {
                    Console.WriteLine("message " + message.Code);
                    return 1;
                }
                Console.WriteLine("supply efficiency " + result.DS_ExchangeEfficiencyDry.ToString(1));
                Console.WriteLine("supply outlet " + result.OS_TemperatureAfterHeatExchange.ToString(1));
                Console.WriteLine("supply pressure drop " + result.DS_PressureDrop.ToString(0));
                Console.WriteLine("energy class " + result.EnergyEfficiencyClass);
                return 0;
            }
        }

        private static int Rotary(string[] args)
        {
            using (DorviRixPlatformBuilder builder = new DorviRixPlatformBuilder())
            {
                IDorviRixCalculator calculator = builder.Build();
                // Subscribed before GetComponents and Calculate, so messages sent during either
                // are printed as they arrive.
                calculator.OnMessageSent += (sender, e) => Console.WriteLine("message " + e.Result.Code);
                try
                {
                    DorviRixComponents components = calculator.GetComponents();
                    Console.WriteLine("wheel diameter " + components.WheelDiameter.MinValue.ToString(0) + " to " + components.WheelDiameter.MaxValue.ToString(0));
                }
                catch (Exception e)
                {
                    // Without licence data the components end where the code reads the licence.
                    Console.WriteLine("components " + e.GetType().Name);
                }
                // The supply airflow text serves both as the label and, once parsed, as the value
                // to convert.
                Console.WriteLine(args[2] + " m³/h = " + calculator.ConvertAirlfowToMassflow(Number(args[2])).ToString(1));

                // Only the wheel diameter comes from the command line; the wheel type, surface,
                // wave height, width, casing and drive are fixed here.
                EldaRiaInputConfiguration configuration = new EldaRiaInputConfiguration
                {
                    Wheel = new EldaRiaInputWheelConfiguration { WheelType = DorviRixWheelType.RHX, WheelDiameter = Number(args[1]), WheelSurfaceType = DorviRixWheelSurfaceType.CONDENSATION, WheelWaveHeight = DorviRixWheelWaveHeight.A18, WheelWidth = DorviRixWheelWidth.WW_200 },
                    Casing = new EldaRiaInputCasingConfiguration { CasingType = DorviRixCasingType.WithoutCasing },
                    MotorDrive = new EldaRiaInputMotorDriveConfiguration { MotorDriveType = DorviRixMotorDriveType.CSM3 }
                };
                // Season compares the two temperatures: a supply of -5 with an exhaust of 22 gives
                // WINTER, while a warmer or equal supply gives SUMMER.
                DorviRixInputData input = new DorviRixInputData
                {
                    InputConfigurationObject = configuration,
                    S_Airflow = Number(args[2]),
                    E_Airflow = Number(args[3]),
                    S_Temperature = Number(args[4]),
                    E_Temperature = Number(args[5]),
                    S_RelativeHumidity = Number(args[6]),
                    E_RelativeHumidity = Number(args[7]),
                    Season = Number(args[4]) < Number(args[5]) ? DorviRixSeason.WINTER : DorviRixSeason.SUMMER
                };
                DorviRixMResultData result;
                try
                {
                    result = calculator.Calculate(input);
                }
                catch (Exception e)
                {
                    // Any exception from Calculate is printed by its type and message and ends the
                    // run with code 1.
                    Console.WriteLine(e.GetType().Name + ": " + e.Message);
                    return 1;
                }
                // An error result returns 1 without printing anything more; its codes stay in
                // OperationMessages.
                if (result.IsError)
                {
                    return 1;
                }
                Console.WriteLine("supply efficiency " + result.S_TemperatureEfficiency.ToString(1));
                Console.WriteLine("supply outlet " + result.S_AE_Temperature.ToString(1));
                Console.WriteLine("supply pressure drop " + result.S_PressureDrop.ToString(0));
                Console.WriteLine("product " + result.DescriptionCode + ", price " + result.PriceInfo.Price);
                return 0;
            }
        }

        private static double Number(string text)
        {
            // The invariant culture makes the dot the decimal separator on any machine; text that
            // does not parse throws FormatException, which nothing here catches.
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
