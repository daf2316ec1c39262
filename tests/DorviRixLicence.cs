/*
 * Builds licence data in memory and loads it into the licence provider of a new calculator, and
 * also supplies an input that matches that data. Every licence section gets rows for the same five
 * diameters, from 500 to 2500 mm in steps of 500, with fixed prices, weights and a sales margin.
 * Build joins Data and Load using a validity window around the current time. Load reaches the
 * provider's non-public loader by reflection and returns the message that loader sets.
 */
using System;
using System.Reflection;

using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using SOLDELIN.Help.License;
using SOLDELIN.Help.Message;

namespace Tests
{
    /// <summary>
    /// Hands licence data to the licence provider of a built rotary calculator in memory, through
    /// the provider's own object path, so that tests begin behind the licence check.
    /// </summary>
    internal static class DorviRixLicence
    {
        /// <summary>
        /// These are per-row figures that the tests read back. Wheel price and weight scale with
        /// diameter, so the 1000 mm row holds exactly WheelPrice and WheelWeight.
        /// </summary>
        internal const double WheelPrice = 1000, WheelWeight = 100, BearingPrice = 10, DrivePrice = 50, DriveWeight = 5, CasingPrice = 60, CasingWeight = 6, SalesMargin = 0.1;

        internal static XmlRotaryLicenseData Data(DateTime begin, DateTime end)
        {
            // Drive ids are "D" followed by the diameter, from D500 to D2500, and casing sizes are
            // the diameter plus 100, from 600 to 2600 mm.
            return new XmlRotaryLicenseData
            {
                WheelData = new XmlRotaryWheelPriceData { BeginDateTime = begin, EndDateTime = end, DataItems = Rows(d => new XmlRotaryWheelPriceDataItem { WheelDiameter = d, AL_18_200 = WheelPrice * d / 1000, AO_BRN_GS_BearingGalvanizedSteelPrice = BearingPrice, AV_WD_WheelAvailability = true }) },
                WheelWeightData = new XmlRotaryWheelWeightData { BeginDateTime = begin, EndDateTime = end, DataItems = Rows(d => new XmlRotaryWheelWeightDataItem { WheelDiameter = d, AL_18_200 = WheelWeight * d / 1000 }) },
                MotorDriveComponents = new XmlRotaryMotorDriveComponentsData { DataItems = Rows(d => new XmlRotaryMotorDriveComponentsDataItem { WheelDiameter = d, MotorDriveId = "D" + d, MotorDriveType = "CSM3", Materials = "AL", Price = DrivePrice, Weight = DriveWeight }) },
                MotorDriveData = new XmlRotaryMotorDriveData { DataItems = Rows(d => new XmlRotaryMotorDriveDataItem { Id = "D" + d, Code = "CSM3", Price = DrivePrice, Weight = DriveWeight }) },
                CasingData = new XmlRotaryCasingData { DataItems = Rows(d => new XmlRotaryCasingDataItem { CasingSize = d + 100, FlangeWidth = 50, GalvanizedSteelPrice = CasingPrice, GalvanizedSteelWeight = CasingWeight, GalvanizedSteelAvailability = true }) },
                SalesMarginData = new XmlRotaryWheelSalesMarginData { DataItems = Rows(d => new XmlRotaryWheelSalesMarginDataItem { WheelDiameter = d, AL_18_200 = SalesMargin }) }
            };
        }

        private static T[] Rows<T>(Func<double, T> row)
        {
            // Every section is built from this one list, so a diameter that has a row in one
            // section has a row in each of them.
            double[] diameters = { 500, 1000, 1500, 2000, 2500 };
            return Array.ConvertAll(diameters, d => row(d));
        }

        internal static IDorviRixCalculator Build()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();
            // The window began 10 days ago and ends in 100 days, well outside the 30-day expiry
            // warning shown in the provider tests, so the licence loads with neither an error nor
            // a warning.
            Load(calculator, Data(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100)));
            return calculator;
        }

        /// <summary>
        /// Calls the provider's own object path, _load(XmlRotaryLicenseData, out message).
        /// </summary>
        internal static DorviRixOperationMessage Load(IDorviRixCalculator calculator, XmlRotaryLicenseData data)
        {
            // The overload is chosen by its parameter types; the second type is passed by
            // reference because that parameter is an out parameter.
            MethodInfo load = typeof(DorviRixLicenseProvider).GetMethod("_load", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(XmlRotaryLicenseData), typeof(DorviRixOperationMessage).MakeByRefType() }, null);
            object[] args = { data, null };
            load.Invoke(calculator.LicenseProvider, args);
            // Invoke writes the out value back into args, so after the call args[1] holds the
            // message.
            return (DorviRixOperationMessage)args[1];
        }

        /// <summary>
        /// A 1000 mm condensation wheel, A18, 200 mm wide, without casing, CSM3 drive, winter
        /// conditions at 1000 m³/h each side.
        /// </summary>
        internal static DorviRixInputData Input()
        {
            // Diameter, surface, wave height and width together select the AL_18_200 columns that
            // Data fills.
            EldaRiaInputConfiguration configuration = new EldaRiaInputConfiguration
            {
                Wheel = new EldaRiaInputWheelConfiguration { WheelType = DorviRixWheelType.RHX, WheelDiameter = 1000, WheelSurfaceType = DorviRixWheelSurfaceType.CONDENSATION, WheelWaveHeight = DorviRixWheelWaveHeight.A18, WheelWidth = DorviRixWheelWidth.WW_200 },
                Casing = new EldaRiaInputCasingConfiguration { CasingType = DorviRixCasingType.WithoutCasing },
                MotorDrive = new EldaRiaInputMotorDriveConfiguration { MotorDriveType = DorviRixMotorDriveType.CSM3 }
            };
            // The S_ and E_ figures for this winter case fall within the component ranges; -5 °C
            // and 80 % are the winter defaults.
            return new DorviRixInputData
            {
                InputConfigurationObject = configuration,
                S_Airflow = 1000,
                E_Airflow = 1000,
                S_Temperature = -5,
                E_Temperature = 22,
                S_RelativeHumidity = 80,
                E_RelativeHumidity = 40,
                Season = DorviRixSeason.WINTER
            };
        }
    }
}
