using System;
using System.Globalization;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;

namespace Example
{
    // Does the host program's part: builds a calculator, lists its models, converts one value and
    // sizes the exchanger given on the command line.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 9 && args[0] == "counterflow")
            {
                return Counterflow(args);
            }
            Console.Error.WriteLine("usage: counterflow <model> <width mm> <supply m³/h> <exhaust m³/h> <supply °C> <exhaust °C> <supply %RH> <exhaust %RH>");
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
                Console.WriteLine("1000 m³/h = " + units.ConvertToPhysicalQuantity(units.CubicMeterPerHour, units.CubicFootPerMinute, 1000).ToString(1));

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

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
