/*
 * Answers unit-test queries about the current license's wheel table,
 * CurrentLicense.WheelData.DataItems, for a given diameter or wheel configuration. Each method
 * scans the rows in stored order and picks one row, either by exact diameter equality or through a
 * filter object built with that diameter as its threshold. It then reads a flag on that row
 * directly or hands the row to a pricing or availability helper of the same class. A missing row
 * gives 0 for a price and false for availability, except the wheel price query, which passes null
 * on to its helper.
 */
using System.Linq;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Xml2;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        /// <summary>
        /// Finds the first wheel row whose diameter equals the configured diameter exactly, then
        /// prices it through GetWheelDataItemValue. A missing row is passed on as null, so that
        /// helper decides what an unmatched configuration costs.
        /// </summary>
        public double UtGetWheelPrice(IEldaRiaInputWheelConfiguration i)
        {
            // The == compares doubles exactly, so a requested 1200.0 matches a row stored as 1200,
            // but 1199.9999 matches none. If the table holds duplicate diameters, only the first
            // row in table order is used.
            var item = CurrentLicense.WheelData
                .DataItems
                .FirstOrDefault(di => di.WheelDiameter == i.WheelDiameter);

            return GetWheelDataItemValue(item, i);
        }

        public double UtGetPurgeSectorPrice(double wheelDiameter)
        {
            // This uses the same exact-diameter lookup as the wheel price query, but the null case
            // is settled here rather than in the helper.
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            // A diameter absent from the table prices the purge sector at 0 instead of failing, so
            // GetPurgeSectorStandardPrice only ever receives a real row.
            return item == null ? 0 : GetPurgeSectorStandardPrice(item);
        }

        public double UtGetBearingGalvanizedSteelPrice(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems.FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            // This has the same zero fallback as the purge sector price, so a caller cannot tell a
            // missing row from a row priced at 0.
            return item == null ? 0 : GetBearingGalvanizedSteelPrice(item);
        }

        public double UtGetBearingStainlessSteelPrice(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item == null ? 0 : GetBearingStainlessSteelPrice(item);
        }

        public bool UtGetAvailabilityWheel(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            // The && short-circuits, so GetWheelAvailability is never called with null, and an
            // unknown diameter reads as unavailable.
            return item != null && GetWheelAvailability(item);
        }

        public bool UtGetAvailabilityWheelIsSectorized(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && IsWheelSectorized(item);
        }

        public bool UtGetAvailabilityWheelWidth80mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            // The 80 mm width is read straight off the row's flag, while the 250 mm width goes
            // through a helper.
            return item.AV_80WW_WheelWidth80mmAvailability;
        }

        public bool UtGetAvailabilityWheelWidth200mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            return item.AV_200WW_WheelWidth200mmAvailability;
        }

        public bool UtGetAvailabilityWheelWidth250mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            // The 250 mm answer comes from GetWheelWidth250mmAvailability rather than from a flag
            // on the row, so any rule that helper applies shows up here.
            return GetWheelWidth250mmAvailability(item);
        }

        public bool UtGetAvailabilityWheelWaveHeight14mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            return item.AV_14WW_WheelWaveHeight14mmAvailability;
        }

        public bool UtGetAvailabilityWheelWaveHeight17mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            // This single expression behaves like the if / return false form of its neighbours: a
            // missing row gives false before the flag is touched.
            return item != null && item.AV_17WW_WheelWaveHeight17mmAvailability;
        }

        public bool UtGetAvailabilityWheelWaveHeight16mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            // As with 250 mm width, 16 mm wave height is decided by a helper and not by reading
            // the row flag directly.
            return GetWheelWaveHeight16mmAvailability(item);
        }

        public bool UtGetAvailabilityWheelWaveHeight18mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData
                .DataItems.FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            if (item == null)
                return false;

            // The 18 mm flag (tag AV-18WW) carries 16mm in its property name; it is read as it
            // stands.
            return GetWheelWaveHeight18mmAvailability(item);
        }

        public bool UtGetAvailabilityWheelWaveHeight20mm(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && item.AV_20WW_WheelWaveHeight20mmAvailability;
        }

        public bool UtGetAvailabilityWheelMaterialCondensation(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            // The material queries all delegate to per-material helpers; the null guard keeps
            // those helpers from seeing a missing row.
            return item != null && GetCondensationMaterialAvailability(item);
        }

        public bool UtGetAvailabilityWheelMaterialGoldEpoxy(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && GetGoldEpoxyMaterialAvailability(item);
        }

        public bool UtGetAvailabilityWheelMaterialSorption(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && GetSorptionMaterialAvailability(item);
        }

        public bool UtGetAvailabilityWheelMaterialEnthalpy(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && GetEnthalpyMaterialAvailability(item);
        }
        public bool UtGetAvailabilityWheelMaterialHygienic(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(di => di.WheelDiameter == wheelDiameter);

            return item != null && GetHygienicMaterialAvailability(item);
        }

        /// <summary>
        /// The availability lookups below take the first row whose diameter reaches the given one,
        /// and no such row means not available.
        /// </summary>
        public bool UtGetAvailabilityBearingGalvanizedSteel(double wheelDiameter)
        {
            // A new filter is built on each call and its method group is passed to FirstOrDefault.
            // The row used is therefore the first match in table order, so reordering DataItems
            // can change the answer.
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(new GalvanizedSteelBearingFilter { ThresholdDiameter = wheelDiameter }.IsAtLeastThreshold);

            return item != null && item.AV_BRN_GS_BearingGalvanizedSteelAvailability;
        }

        public bool UtGetAvailabilityBearingStainlessSteel(double wheelDiameter)
        {
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(new StainlessSteelBearingFilter { ThresholdDiameter = wheelDiameter }.IsAtLeastThreshold);

            return item != null && item.AV_BRN_SS_BearingStainlessSteelAvailability;
        }

        public bool UtGetAvailabilityCasing(double wheelDiameter)
        {
            // The casing lookup uses its own filter type with the same threshold pattern; only the
            // flag read afterwards differs.
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(new CasingWheelFilter { ThresholdDiameter = wheelDiameter }.IsAtLeastThreshold);

            return item != null && item.AV_CSG_CasingAvailability;
        }

        public bool UtGetAvailabilityPurgeSector(double wheelDiameter)
        {
            // The purge sector availability lookup goes through the threshold filter, while
            // UtGetPurgeSectorPrice uses exact equality. One diameter can therefore be available
            // here yet priced at 0 there.
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(new PurgeSectorWheelFilter { ThresholdDiameter = wheelDiameter }.IsAtLeastThreshold);

            return item != null && item.AV_PGS_PurgeSectorAvailability;
        }

        /// <summary>
        /// The price row holds one installation-position flag per arrangement letter, CIP-…-A to
        /// CIP-…-T for SlotA to SlotT, vertical or horizontal as the arrangement's orientation.
        /// </summary>
        public bool UtGetAvailability_CasingInstallationPosition(double wheelDiameter, Enums.DorviRixArrangementType at)
        {
            // The row and the flag property are found independently: the row by diameter
            // threshold, and the property by arrangement name.
            var item = CurrentLicense.WheelData.DataItems
                .FirstOrDefault(new CasingInstallationPositionFilter { ThresholdDiameter = wheelDiameter }.IsAtLeastThreshold);
            // For example, at = SlotA gives "SlotA", which Replace turns into "_A", so the first
            // public property whose name starts with "CIP_" and ends with "_A" is chosen. An enum
            // name without "Slot" is left unchanged, and its whole name must then end a property
            // name.
            var flag = typeof(XmlRotaryWheelPriceDataItem).GetProperties()
                .FirstOrDefault(p => p.Name.StartsWith("CIP_") && p.Name.EndsWith(at.ToString().Replace("Slot", "_")));

            // The order of the checks matters. GetValue on a null row would throw for an instance
            // property, so item and flag are tested first, and the matched property must hold a
            // bool for the cast.
            return item != null && flag != null && (bool)flag.GetValue(item);
        }
    }
}
