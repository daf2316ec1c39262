using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN;
using SOLDELIN.Abstracts;
using Xunit;

namespace Tests
{
    public class DorviRixCalculatorTests
    {
        [Fact]
        public void BuilderHandsOutOneCalculatorWithItsProviders()
        {
            using (DorviRixPlatformBuilder builder = new DorviRixPlatformBuilder())
            {
                IDorviRixCalculator calculator = builder.Build();
                Assert.Same(calculator, builder.Build());
                Assert.Equal("mm", calculator.PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH));
                Assert.Equal(".receri", calculator.LicenseProvider.LicenseFileExtension);
                Assert.False(calculator.LicenseProvider.IsCustomLicenseLoaded);
            }
        }
    }
}
