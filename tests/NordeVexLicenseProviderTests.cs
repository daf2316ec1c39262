using System;
using System.Collections.Generic;
using System.IO;

using NORLELIN;
using NORLELIN.Abstracts;
using NORLELIN.Entities;
using NORLELIN.Entities.Xml;
using NORLELIN.Enums;
using NORLELIN.Helper;
using Xunit;

namespace Tests
{
    public class NordeVexLicenseProviderTests
    {
        /// <summary>
        /// A unique temp file keeps parallel tests apart, and finally deletes it even when an
        /// assertion fails; Load must return null for every refused file.
        /// </summary>
        private static NordeVexOperationMessage Load(ICounterflowLicenceProvider provider, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cecl");
            File.WriteAllText(path, text);
            try
            {
                Assert.Null(provider.Load(path, out NordeVexOperationMessage message));
                return message;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadRefusesWhatIsNoUsableLicenceFile()
        {
            ICounterflowLicenceProvider provider = new NordeVexPlatformBuilder().Build().LicenseProvider;

            // A path that was never created gives CEC_MESSAGE_CODE_4.
            provider.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cecl"), out NordeVexOperationMessage missing);
            Assert.Equal(MessageCode.CEC_MESSAGE_CODE_4, missing.Code);
            Assert.Equal(MessageCode.CEC_MESSAGE_CODE_5, Load(provider, "no licence").Code);
            // A root type other than CECLICENSE gives CEC_MESSAGE_CODE_10; the right type with
            // version 4.9 gives CEC_ERROR_CODE_14.
            Assert.Equal(MessageCode.CEC_MESSAGE_CODE_10, Load(provider, "<l _version=\"5.9\" _type=\"OTHER\">AAAA</l>").Code);
            Assert.Equal(MessageCode.CEC_ERROR_CODE_14, Load(provider, "<l _version=\"4.9\" _type=\"CECLICENSE\">AAAA</l>").Code);
            // A checksum that does not match the content.
            Assert.Equal(MessageCode.CEC_MESSAGE_CODE_5, Load(provider, "<l _version=\"5.9\" _type=\"CECLICENSE\" _a=\"a\" _b=\"b\" _gd=\"g\" _hs=\"h\">AAAA</l>").Code);
            // None of the refused files leaves a licence loaded.
            Assert.False(provider.IsLoaded);
            Assert.Equal("*.cecl", provider.LicenseFileExtension);
        }

        [Fact]
        public void LicenceDataInMemoryIsValidatedGotAndKeptByRemove()
        {
            ICounterflowCalculator calculator = new NordeVexPlatformBuilder().Build();
            LicenseProvider provider = (LicenseProvider)calculator.LicenseProvider;
            List<NordeVexLicenseInfo> updates = new List<NordeVexLicenseInfo>();
            provider.OnLicenseFileUpdated += (s, e) => updates.Add(e.LicenseInfo);

            // With nothing loaded, Get reports the licence as expired.
            Assert.True(provider.Get(out _).IsExpired);

            DateTime end = DateTime.Now.AddDays(100);
            XmlLicenseData data = new XmlLicenseData { PcfData = new XmlPcfData { BeginDateTime = DateTime.Now.AddDays(-1), EndDateTime = end, SalesManager = "S. Manager" } };
            Assert.Null(NordeVexLicence.Load(provider, data));
            NordeVexLicenseInfo info = provider.Get(out NordeVexOperationMessage message);
            Assert.Equal(MessageCode.NONE, message.Code);
            Assert.False(info.IsExpired);
            // Expired is the end date from the data, returned unchanged.
            Assert.Equal(end, info.Expired);
            // One successful load raises exactly one update event.
            Assert.Single(updates);

            // Only a licence loaded from a file is removed.
            provider.Remove();
            Assert.False(provider.Get(out _).IsExpired);

            XmlLicenseData expired = new XmlLicenseData { PcfData = new XmlPcfData { BeginDateTime = DateTime.Now.AddDays(-10), EndDateTime = DateTime.Now.AddDays(-1) } };
            // An end date in the past is refused with CEC_ERROR_CODE_12 and raises no further
            // update event.
            Assert.Equal(MessageCode.CEC_ERROR_CODE_12, NordeVexLicence.Load(provider, expired).Code);
            Assert.Single(updates);
        }

        [Fact]
        public void GetLicenceDataPricesAResultFromItsTables()
        {
            ICounterflowCalculator calculator = NordeVexLicence.Build();
            NordeVexInputData input = NordeVexLicence.Input(calculator);
            input.Width = 2000;

            NordeVexMResultData result = calculator.Calculate(input, out _);
            Assert.Equal(2, result.HeatExchangerDimensions.BlocksCount);
            // Width 2000 gives 2 blocks, so price and weight are twice the table figures: 200
            // each.
            Assert.Equal(2 * NordeVexLicence.ExchangerPrice, result.PriceInfo.TotalPrice);
            Assert.Equal(2 * NordeVexLicence.ExchangerWeight, result.TotalWeight.Value);

            // Inner sealing has no price in the tables: the total is withheld, the weight grows.
            input.IncludeInnerSealing = true;
            result = calculator.Calculate(input, out _);
            // A total of 0 marks the withheld price.
            Assert.Equal(0, result.PriceInfo.TotalPrice);
            Assert.True(result.TotalWeight.Value > 2 * NordeVexLicence.ExchangerWeight);
        }
    }
}
