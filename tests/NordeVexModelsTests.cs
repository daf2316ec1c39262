using System.Linq;

using NORLELIN;
using NORLELIN.Abstracts.Entities;
using Xunit;

namespace Tests
{
    public class NordeVexModelsTests
    {
        [Fact]
        public void BuiltCalculatorListsThirtyModelsWithOwnGuidAndGeometry()
        {
            var calculator = new NordeVexPlatformBuilder().Build();

            var models = calculator.ModelsProvider.Models;

            Assert.Equal(30, models.Length);
            // The distinct count equals the model count only if no two models share a Guid.
            Assert.Equal(30, models.Select(m => m.Guid).Distinct().Count());
            foreach (var model in models)
            {
                // The cast throws unless every model also implements ICounterflowModelDimensions;
                // the model name is the failure message.
                var dimensions = (ICounterflowModelDimensions)model;
                Assert.True(dimensions.Width.Value > 0 && dimensions.Height.Value > 0 && dimensions.InnerWidth.Value > 0, model.Name);
            }
        }
    }
}
