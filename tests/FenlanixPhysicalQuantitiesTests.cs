/*
 * Tests the unit provider's SI/imperial table: every physical quantity type except UNDEFINED and
 * ALTITUDE must map back from its unit pair and convert both ways, and unknown or mismatched units
 * must throw without raising the change event.
 */
using System;
using System.Linq;

using FENLANIX.Component.PhysicalQuantities;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Enums;
using Xunit;

namespace Tests
{
    public class FenlanixPhysicalQuantitiesTests
    {
        [Fact]
        public void ConversionsRoundTripThroughTheTable()
        {
            IPhysicalQuantitiesProvider units = new PhysicalQuantitiesProvider();
            // ALTITUDE is left out of the loop along with UNDEFINED, which has no measures at all
            // (see the null assertion below).
            foreach (PhysicalQuantityType type in Enum.GetValues<PhysicalQuantityType>().Where(t => t != PhysicalQuantityType.UNDEFINED && t != PhysicalQuantityType.ALTITUDE))
            {
                string si = units.Get(type, PhysicalQuantitiesSystem.SI);
                string imperial = units.Get(type, PhysicalQuantitiesSystem.IMPERIAL);
                // For the lookup to pass for every type, each SI/imperial pair must identify
                // exactly one quantity type.
                Assert.Equal(type, units.GetPhysicalQuantityType(si, imperial));
                // The table's factors are rounded, so a round trip comes back within 0.5 %.
                Assert.Equal(37.5, units.Convert(imperial, si, units.Convert(si, imperial, 37.5)), 0.2);
            }
        }

        [Fact]
        public void UnknownUnitsAreRefused()
        {
            IPhysicalQuantitiesProvider units = new PhysicalQuantitiesProvider();
            int changes = 0;
            units.OnPhysicalQuantitiesRelationsChanged += (s, e) => changes++;

            // Converting a unit to itself returns the value unchanged, even when the unit is not
            // in the table.
            Assert.Equal(5, units.Convert("no unit", "no unit", 5));
            Assert.Throws<NotImplementedException>(() => units.Convert(units.Celsius, units.Pascal, 5));
            Assert.Throws<NotImplementedException>(() => units.ConvertToPhysicalQuantity(units.Kilogram, units.Meter, 5));
            Assert.Throws<NotImplementedException>(() => units.Set(units.Pascal, PhysicalQuantityType.LENGTH));
            // Casting 7 to the system enum gives a value outside the declared members, and Set
            // rejects it.
            Assert.Throws<NotImplementedException>(() => units.Set((PhysicalQuantitiesSystem)7));
            Assert.Null(units.GetPhysicalQuantityTypeMeasures(PhysicalQuantityType.UNDEFINED));
            Assert.Equal(new[] { units.Millimeter, units.Inch, units.Foot }, units.GetPhysicalQuantityTypeMeasures(PhysicalQuantityType.LENGTH));
            Assert.Equal(units.Millimeter, units.Get(PhysicalQuantityType.LENGTH));
            // Neither the refused Set calls nor the failed conversions raised the
            // relations-changed event.
            Assert.Equal(0, changes);
        }
    }
}
