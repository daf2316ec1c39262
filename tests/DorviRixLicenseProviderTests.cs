/*
 * Tests the rotary licence provider on four points: refusal of unusable files and XML, getting and
 * removing licences with the update event, the validity rules that decide whether a loaded licence
 * is kept, and the unit-test queries for prices and availability flags. Licence data comes from
 * DorviRixLicence and is loaded either as the default licence through its Load helper or as a
 * custom licence through LoadCustom. Real files are written only to unique temporary paths, by
 * LoadFile. Each test builds its own calculator, because the provider keeps the last licence it
 * accepted and later loads act on that licence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using SOLDELIN;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using SOLDELIN.Help.License;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using Xunit;

namespace Tests
{
    public class DorviRixLicenseProviderTests
    {
        /// <summary>
        /// Writes the text to a file, checks that Load returns null and hands back the message from
        /// Load.
        /// </summary>
        private static DorviRixOperationMessage LoadFile(IDorviRixLicenceProvider provider, string text, string extension = ".receri")
        {
            // A new GUID in the name keeps each file apart from other files and from other runs.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllText(path, text);
            try
            {
                Assert.Null(provider.Load(path, out DorviRixOperationMessage message));
                return message;
            }
            finally
            {
                // The file is deleted in finally, so it is removed even when the assertion fails.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Hands licence data in as a custom licence: the provider's own LoadLicense with a path,
        /// which here is only a label (no file is read or written).
        /// </summary>
        private static DorviRixOperationMessage LoadCustom(IDorviRixLicenceProvider provider, XmlRotaryLicenseData data)
        {
            // The method is looked up by name alone, so only one non-public instance method may
            // have that name, or the lookup throws.
            MethodInfo load = typeof(DorviRixLicenseProvider).GetMethod("LoadLicense", BindingFlags.NonPublic | BindingFlags.Instance);
            // The path label is the third argument; args[1] receives the out message, which is
            // read back after Invoke.
            object[] args = { null, null, "custom.receri", data };
            load.Invoke(provider, args);
            return (DorviRixOperationMessage)args[1];
        }

        [Fact]
        public void LoadRefusesWhatIsNoUsableLicenceFile()
        {
            IDorviRixLicenceProvider provider = new DorviRixPlatformBuilder().Build().LicenseProvider;

            // This path names a file that was never written.
            provider.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".receri"), out DorviRixOperationMessage missing);
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_NOT_FOUND, missing.Code);
            // The .xml file exists, so only its extension is refused.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_WRONG_EXTENSION, LoadFile(provider, "<l/>", ".xml").Code);
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED, LoadFile(provider, "no licence").Code);
            // Version 5.9 passes the version check, so the other type is what fails.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_TYPE_WRONG, LoadFile(provider, "<l Version=\"5.9\" Type=\"OTHER\">AAAA</l>").Code);
            // Without a parser version only that check is skipped.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_TYPE_WRONG, LoadFile(provider, "<l Type=\"OTHER\">AAAA</l>").Code);
            // The right type with major version 4 fails on the parser version.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION, LoadFile(provider, "<l Version=\"4.9\" Type=\"RHELICENSE\">AAAA</l>").Code);
            // A checksum that does not match the content.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED, LoadFile(provider, "<l Version=\"5.9\" Type=\"RHELICENSE\" A=\"a\" B=\"b\" GD=\"g\" HS=\"h\">AAAA</l>").Code);

            // LoadXml takes the licence text itself: blank text gives the null code, and text that
            // is no licence gives the damaged code.
            Assert.Null(provider.LoadXml(" ", out DorviRixOperationMessage blank));
            Assert.Equal(DorviRixMessageCode.REC_ERROR_NULL, blank.Code);
            Assert.Null(provider.LoadXml("no licence", out DorviRixOperationMessage text));
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED, text.Code);
            // None of these refusals leaves a custom licence loaded.
            Assert.False(provider.IsCustomLicenseLoaded);
        }

        [Fact]
        public void LicenceDataIsGotAndRemovedWithUpdateEvents()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();
            IDorviRixLicenceProvider provider = calculator.LicenseProvider;
            List<string> updates = new List<string>();
            // Each update records the provider path and the licence holder, joined by "|".
            provider.OnLicenseFileUpdated += (s, e) => updates.Add(e.FilePath + "|" + e.LicenseInfo.LicenseHolder);

            // No default licence is in the tree.
            Assert.Throws<NullReferenceException>(() => provider.Get(out _));

            DateTime begin = DateTime.Now.AddDays(-10), end = DateTime.Now.AddDays(100);
            XmlRotaryLicenseData data = DorviRixLicence.Data(begin, end);
            // The holder and the sales contact are taken from the wheel price section.
            data.WheelData.License = "Holder";
            data.WheelData.SalesManager = "S. Manager";
            data.WheelData.SalesManagerEmail = "s@example.org";
            // The revision is the fourth part of the wheel data's version.
            data.WheelData._Version = "5.9.0.3";
            DorviRixLicence.Load(calculator, data);
            DorviRixLicenseInfo info = provider.Get(out _);
            // Expired holds the end date, and IsExpired is false because that end lies 100 days
            // ahead.
            Assert.Equal(("Holder", begin, end, "S. Manager", "s@example.org", 3, false), (info.LicenseHolder, info.Begin, info.Expired, info.SalesManager, info.SalesManagerEmail, info.LicenseRevision, info.IsExpired));
            Assert.False(provider.IsCustomLicenseLoaded);
            // A licence loaded through the default path has no file path.
            Assert.True(string.IsNullOrEmpty(provider.Path));

            LoadCustom(provider, data);
            Assert.True(provider.IsCustomLicenseLoaded);
            // The custom licence reports the label it was given as its path.
            Assert.Equal("custom.receri", provider.Path);
            // A file that cannot be read keeps the licence in use.
            provider.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".receri"), out _);
            // The failed load raised no update event either, as the list below shows.
            Assert.True(provider.IsCustomLicenseLoaded);

            provider.Remove();
            Assert.False(provider.IsCustomLicenseLoaded);
            Assert.True(string.IsNullOrEmpty(provider.Path));
            // There is one event for each load and one for Remove, and Remove reports an empty
            // path and holder.
            Assert.Equal(new[] { "|Holder", "custom.receri|Holder", "|" }, updates);
            Assert.Throws<NullReferenceException>(() => provider.Get(out _));
        }

        [Fact]
        public void LicenceValidityDecidesWhetherTheLicenceIsKept()
        {
            IDorviRixCalculator calculator = new DorviRixPlatformBuilder().Build();
            IDorviRixLicenceProvider provider = calculator.LicenseProvider;
            int updates = 0;
            provider.OnLicenseFileUpdated += (s, e) => updates++;

            // A custom licence not yet begun or already ended is removed, which raises the event.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EARLY_LICENSE_ACTIVATION, LoadCustom(provider, DorviRixLicence.Data(DateTime.Now.AddDays(5), DateTime.Now.AddDays(100))).Code);
            // The licence that begins 5 days from now was refused as early and removed.
            Assert.False(provider.IsCustomLicenseLoaded);
            // An end yesterday gives the expired code.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EXPIRED, LoadCustom(provider, DorviRixLicence.Data(DateTime.Now.AddDays(-100), DateTime.Now.AddDays(-1))).Code);
            Assert.False(provider.IsCustomLicenseLoaded);
            Assert.Equal(2, updates);

            // Ending within 30 days warns and keeps the licence, without the event.
            Assert.Equal(DorviRixMessageCode.REC_WARNING_LICENSE_CUSTOMER_EXPIRES, LoadCustom(provider, DorviRixLicence.Data(DateTime.Now.AddDays(-10), DateTime.Today.AddDays(12))).Code);
            Assert.True(provider.IsCustomLicenseLoaded);
            // The count is still the 2 raised by the two removals.
            Assert.Equal(2, updates);

            // An expired default licence is kept.
            DateTime end = DateTime.Now.AddDays(-1);
            // Loaded as the default, a licence that ended yesterday gives the default-expired code
            // and stays in place.
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_DEFAULT_EXPIRED, DorviRixLicence.Load(calculator, DorviRixLicence.Data(DateTime.Now.AddDays(-100), end)).Code);
            // Get returns that licence and repeats the expired code in its message.
            Assert.Equal(end, provider.Get(out DorviRixOperationMessage message).Expired);
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_DEFAULT_EXPIRED, message.Code);

            // Sections of another parser (major) or protocol (minor) version are refused before
            // they are taken in.
            XmlRotaryLicenseData other = DorviRixLicence.Data(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100));
            // 4.9 differs in its major part from the 5.9 accepted earlier.
            other.WheelData._Version = "4.9";
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION, DorviRixLicence.Load(calculator, other).Code);
            // 5.8 has the same major part but a different minor part.
            other.WheelData._Version = "5.8";
            Assert.Equal(DorviRixMessageCode.REC_ERROR_LICENSE_PROTOCOL_VERSION, DorviRixLicence.Load(calculator, other).Code);
            // Both refused loads left the expired licence in place.
            Assert.Equal(end, provider.Get(out _).Expired);
        }

        [Fact]
        public void UnitTestQueriesPriceTheRowOfTheExactDiameter()
        {
            IDorviRixCalculatorUnitTests calculator = (IDorviRixCalculatorUnitTests)new DorviRixPlatformBuilder().Build();
            IDorviRixLicenceProviderUnitTests provider = calculator.LicenseProviderUnitTests;
            XmlRotaryLicenseData data = DorviRixLicence.Data(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100));
            // Index 1 holds the 1000 mm row.
            XmlRotaryWheelPriceDataItem row = data.WheelData.DataItems[1];
            row.AO_PSC_PurgeSectorStandardPrice = 7;
            row.AO_BRN_SS_BearingStainlessSteelPrice = 20;
            DorviRixLicence.Load(calculator, data);

            EldaRiaInputWheelConfiguration wheel = new EldaRiaInputWheelConfiguration { WheelDiameter = 1000, WheelSurfaceType = DorviRixWheelSurfaceType.CONDENSATION, WheelWaveHeight = DorviRixWheelWaveHeight.A18, WheelWidth = DorviRixWheelWidth.WW_200 };
            // 1000 × 1000 / 1000 = 1000, read from that row's AL_18_200 column.
            Assert.Equal(DorviRixLicence.WheelPrice, provider.UtGetWheelPrice(wheel));
            // Another surface reads another column, which the data leaves at 0.
            wheel.WheelSurfaceType = DorviRixWheelSurfaceType.SORPTION;
            // With sorption selected, the price drops to 0 because Data fills only the AL_18_200
            // column.
            Assert.Equal(0, provider.UtGetWheelPrice(wheel));
            // The purge sector price of 7 and the stainless bearing price of 20 were set on this
            // row; the galvanized bearing price comes from Data.
            Assert.Equal((7d, DorviRixLicence.BearingPrice, 20d), (provider.UtGetPurgeSectorPrice(1000), provider.UtGetBearingGalvanizedSteelPrice(1000), provider.UtGetBearingStainlessSteelPrice(1000)));

            // A diameter without a row: the parts cost 0, the wheel price has no row to read.
            Assert.Equal((0d, 0d, 0d), (provider.UtGetPurgeSectorPrice(1001), provider.UtGetBearingGalvanizedSteelPrice(1001), provider.UtGetBearingStainlessSteelPrice(1001)));
            wheel.WheelDiameter = 1001;
            // For a diameter without a row, the wheel price query throws TargetException.
            Assert.Throws<TargetException>(() => provider.UtGetWheelPrice(wheel));
        }

        [Fact]
        public void UnitTestAvailabilityReadsItsOwnFlagOfTheExactOrNextDiameter()
        {
            IDorviRixCalculatorUnitTests calculator = (IDorviRixCalculatorUnitTests)new DorviRixPlatformBuilder().Build();
            IDorviRixLicenceProviderUnitTests p = calculator.LicenseProviderUnitTests;

            // Sets one flag on the row of one diameter only (the wheel flag is cleared elsewhere).
            void Load(Action<XmlRotaryWheelPriceDataItem> flag, double diameter)
            {
                // Each call replaces the loaded licence with fresh data.
                XmlRotaryLicenseData data = DorviRixLicence.Data(DateTime.Now.AddDays(-10), DateTime.Now.AddDays(100));
                foreach (XmlRotaryWheelPriceDataItem item in data.WheelData.DataItems)
                {
                    // Data sets the wheel flag on every row, so it must be cleared here; the other
                    // flags are never set by Data and start false.
                    item.AV_WD_WheelAvailability = false;
                }
                // Array.Find picks the row whose diameter matches exactly.
                flag(Array.Find(data.WheelData.DataItems, i => i.WheelDiameter == diameter));
                DorviRixLicence.Load(calculator, data);
            }

            (Action<XmlRotaryWheelPriceDataItem> Flag, Func<double, bool> Query)[] exact =
            {
                (i => i.AV_WD_WheelAvailability = true, p.UtGetAvailabilityWheel),
                (i => i.WO_SCZ_WheelIsSectorized = true, p.UtGetAvailabilityWheelIsSectorized),
                (i => i.AV_80WW_WheelWidth80mmAvailability = true, p.UtGetAvailabilityWheelWidth80mm),
                (i => i.AV_200WW_WheelWidth200mmAvailability = true, p.UtGetAvailabilityWheelWidth200mm),
                (i => i.AV_250WW_WheelWidth250mmAvailability = true, p.UtGetAvailabilityWheelWidth250mm),
                (i => i.AV_14WW_WheelWaveHeight14mmAvailability = true, p.UtGetAvailabilityWheelWaveHeight14mm),
                (i => i.AV_16WW_WheelWaveHeight16mmAvailability = true, p.UtGetAvailabilityWheelWaveHeight16mm),
                (i => i.AV_17WW_WheelWaveHeight17mmAvailability = true, p.UtGetAvailabilityWheelWaveHeight17mm),
                (i => i.AV_18WW_WheelWaveHeight16mmAvailability = true, p.UtGetAvailabilityWheelWaveHeight18mm),
                (i => i.AV_20WW_WheelWaveHeight20mmAvailability = true, p.UtGetAvailabilityWheelWaveHeight20mm),
                (i => i.AV_WTAL_WheelMaterialCondensationAvailability = true, p.UtGetAvailabilityWheelMaterialCondensation),
                (i => i.AV_WTGE_WheelMaterialGoldEpoxyAvailability = true, p.UtGetAvailabilityWheelMaterialGoldEpoxy),
                (i => i.AV_WTSR_WheelMaterialSorptionAvailability = true, p.UtGetAvailabilityWheelMaterialSorption),
                (i => i.AV_WTEH_WheelMaterialEnthalpyAvailability = true, p.UtGetAvailabilityWheelMaterialEnthalpy),
                (i => i.AV_WTEH_WheelMaterialHygienicAvailability = true, p.UtGetAvailabilityWheelMaterialHygienic)
            };
            // Each flag is set on the 1000 mm row alone.
            foreach ((Action<XmlRotaryWheelPriceDataItem> flag, Func<double, bool> query) in exact)
            {
                Load(flag, 1000);
                // The flag answers only at exactly 1000: the 1500 row is unflagged, and 1001 has
                // no row at all.
                Assert.Equal((true, false, false), (query(1000), query(1500), query(1001)));
            }

            // The five newer ones take the first row at or above the diameter.
            (Action<XmlRotaryWheelPriceDataItem> Flag, Func<double, bool> Query)[] atOrAbove =
            {
                (i => i.AV_BRN_GS_BearingGalvanizedSteelAvailability = true, p.UtGetAvailabilityBearingGalvanizedSteel),
                (i => i.AV_BRN_SS_BearingStainlessSteelAvailability = true, p.UtGetAvailabilityBearingStainlessSteel),
                (i => i.AV_CSG_CasingAvailability = true, p.UtGetAvailabilityCasing),
                (i => i.AV_PGS_PurgeSectorAvailability = true, p.UtGetAvailabilityPurgeSector),
                (i => i.CIP_WTPS_H_M = true, d => p.UtGetAvailability_CasingInstallationPosition(d, DorviRixArrangementType.SlotM))
            };
            // Each flag is set on the 1500 mm row alone.
            foreach ((Action<XmlRotaryWheelPriceDataItem> flag, Func<double, bool> query) in atOrAbove)
            {
                // 1001 rounds up to the flagged 1500 row, while 1000 has its own unflagged row.
                Load(flag, 1500);
                // 2600 is above every row.
                Assert.Equal((true, true, false, false), (query(1001), query(1500), query(1000), query(2600)));
            }
        }
    }
}
