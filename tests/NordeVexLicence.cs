using System;
using System.Linq;
using System.Reflection;

using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Entities;
using NORLELIN.Entities.Xml;
using NORLELIN.Helper;

namespace Tests
{
    /// <summary>
    /// Hands licence data to the provider of a built calculator in memory, through the provider's
    /// own object path, so that tests begin behind the licence check.
    /// </summary>
    internal static class NordeVexLicence
    {
        /// <summary>
        /// Tests multiply these figures by the block count, so the assertions depend on them
        /// staying as they are.
        /// </summary>
        internal const double ExchangerPrice = 100, ExchangerWeight = 100, BypassPrice = 40, BypassWeight = 4, DamperPrice = 30, DamperWeight = 3, ReturnAirDamperPrice = 20, ReturnAirDamperWeight = 2;

        /// <summary>
        /// Every model gets one row in each table, so whichever model Input picks has prices;
        /// exchanger and bypass rows are at width 1000, damper rows at 2500.
        /// </summary>
        internal static ICounterflowCalculator Build(DateTime begin, DateTime end)
        {
            ICounterflowCalculator calculator = new NordeVexPlatformBuilder().Build();
            string[] names = calculator.ModelsProvider.Models.Select(m => m.Name).ToArray();
            XmlLicenseData data = new XmlLicenseData
            {
                PcfData = new XmlPcfData { BeginDateTime = begin, EndDateTime = end, DataItems = names.Select(n => new XmlPcfDataItem { ModelName = n, Width = 1000, PlainAluminiumPrice = ExchangerPrice, Weight = ExchangerWeight }).ToArray() },
                PcfIData = new XmlPcfIData { DataItems = names.Select(n => new XmlPcfIDataItem { ModelName = n, Width = 1000, PlainAluminiumPrice = ExchangerPrice, Weight = ExchangerWeight }).ToArray() },
                PcfBypassData = new XmlPcfBypassData { DataItems = names.Select(n => new XmlPcfBypassDataItem { ExchangerModel = n, BypassWidth = 1000, BypassPrice = BypassPrice, BypassWeight = BypassWeight }).ToArray() },
                PcfIBypassData = new XmlPcfIBypassData { DataItems = names.Select(n => new XmlPcfIBypassDataItem { ExchangerModel = n, BypassWidth = 1000, BypassPrice = BypassPrice, BypassWeight = BypassWeight }).ToArray() },
                DamperNewData = new XmlNewDamperData { DataItems = names.Select(n => new XmlNewDamperDataItem { ModelName = n, ExchangerWidth = 2500, RoundRectShaftPrice = DamperPrice, MotorBracketPrice = DamperPrice, DamperWeight = DamperWeight }).ToArray() },
                ReturnAirDamperData = new XmlReturnAirDamperData { DataItems = names.Select(n => new XmlReturnAirDamperDataItem { ModelName = n, BypassWidth = 1000, RoundRectShaftPrice = ReturnAirDamperPrice, MotorBracketPrice = ReturnAirDamperPrice, Weight = ReturnAirDamperWeight }).ToArray() }
            };
            // The cast requires the built provider to be LicenseProvider; any other type throws
            // InvalidCastException.
            Load((LicenseProvider)calculator.LicenseProvider, data);
            return calculator;
        }

        internal static ICounterflowCalculator Build()
        {
            // A window from ten days back to a hundred days ahead keeps the licence valid whenever
            // the test runs.
            return Build(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100));
        }

        internal static NordeVexOperationMessage Load(LicenseProvider provider, XmlLicenseData data)
        {
            // The method is looked up by name and exact parameters, an XmlLicenseData and a by-ref
            // NordeVexOperationMessage; if either changes, load is null and Invoke throws
            // NullReferenceException.
            MethodInfo load = typeof(LicenseProvider).GetMethod("_load", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(XmlLicenseData), typeof(NordeVexOperationMessage).MakeByRefType() }, null);
            object[] args = { data, null };
            load.Invoke(provider, args);
            // Invoke writes the out argument back into args; a successful load leaves it null, as
            // the tests expect.
            return (NordeVexOperationMessage)args[1];
        }

        /// <summary>
        /// Model 06 (the 6th of the catalogue) at 1000 mm, 1000 m³/h each side, winter conditions.
        /// </summary>
        internal static NordeVexInputData Input(ICounterflowCalculator calculator, int model = 5)
        {
            return new NordeVexInputData
            {
                ModelName = calculator.ModelsProvider.Models[model].Name,
                Width = 1000,
                S_Airflow = 1000,
                E_Airflow = 1000,
                S_Temperature = -5,
                E_Temperature = 22,
                S_RelativeHumidity = 80,
                E_RelativeHumidity = 40
            };
        }
    }
}
