/*
 * Estimates the steel weight of casings whose shape differs from the square casings listed in the
 * current license, and derives a price per kilogram from the same license data. A non-standard
 * weight is the license weight of a square casing built on the shorter side, plus sheet-steel
 * corrections for a rectangular cross-section and for a depth other than 290 mm. Square weights
 * and prices come either from an exactly matching data item or from interpolation on area between
 * the two items that GetCasingDtoRange brackets. Each geometric correction is a sheet area that is
 * converted and multiplied by DefaultSheetThicknessM and SteelDensityKgPerM3 to give mass. A
 * cached list of available wheels, sorted by diameter, supplies the wheel range for unit tests.
 */
namespace SOLDELIN.Help.License
{
    using System;
    using System.Linq;
    using SOLDELIN.Entities.Public;
    using SOLDELIN.Abstracts;

    using Entities.Xml2;

    using SOLDELIN.Abstracts.Test;
    using SOLDELIN.Enums;
    using FENLANIX.Component.PhysicalQuantities.Entities;
    using FENLANIX.Component.PhysicalQuantities.Enums;

    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        /// <summary>
        /// Returns the mass of diagonal stiffening ribs plus, for elongated casings, extra strips;
        /// the rib height depends on CasingLength, and the result is 0 for wheels up to 850 mm.
        /// </summary>
        private double CalculateReinforcementWeight(IEldaRiaInputCasingConfiguration casing, double wheelDiameterMm)
        {
            // Вычисляем ребра жесткости
            double reinforcementHeight = 15.0 + ((casing.CasingLength - 236.0) / 2.0 - 3.0) + 20.0;

            // Wheels of 850 mm or less need no ribs, so the height computed above is discarded.
            if (wheelDiameterMm <= 850)
                return 0.0;

            double squareSide = Math.Min(casing.CasingWidth, casing.CasingHeight);
            double sideRatio = Math.Max(casing.CasingWidth, casing.CasingHeight) / squareSide;
            // Near-square casings (long side at most 1.2 times the short one) use (W + H)/√2,
            // others 2·side/√2, and the wheel diameter is subtracted. Example: W = H = 1000 and D
            // = 1000 give 2000/1.414 − 1000 ≈ 414 mm, and L = 290 gives a height of 15 + 24 + 20 =
            // 59 mm.
            double reinforcementLength = (sideRatio <= 1.2 ? casing.CasingWidth + casing.CasingHeight : 2.0 * squareSide) / Math.Sqrt(2) - wheelDiameterMm;

            double reinforcementWeight = 0.0;

            // A wheel as wide as the available diagonal or wider gives a non-positive length, and
            // then no rib area is added.
            if (reinforcementLength > 0.0)
            {
                double rl = MmToM(reinforcementLength);
                double rh = MmToM(reinforcementHeight);
                reinforcementWeight += 8.0 * rl * rh;
            }

            // Casings beyond the 1.2 ratio also get four strips, each as long as the short side
            // and 80 mm wide.
            if (sideRatio > 1.2)
            {
                double sl = MmToM(squareSide);
                double wl = MmToM(80.0);
                reinforcementWeight += 4.0*sl*wl;
            }

            // The summed area is turned into mass through sheet thickness and steel density.
            return reinforcementWeight*DefaultSheetThicknessM*SteelDensityKgPerM3;
        }

        /// <summary>
        /// The three parts are computed independently and summed: wheelSurfaceType and
        /// motorDriveType only affect the license lookup, and wheelDiameter only the depth
        /// correction. With no license or no bracketing data the square part is 0, while both
        /// geometric parts are still added.
        /// </summary>
        public double CalculateNonStandardCasingWeight(IEldaRiaInputCasingConfiguration casing, 
            double wheelDiameter, 
            DorviRixWheelSurfaceType wheelSurfaceType, 
            DorviRixMotorDriveType motorDriveType)
        {
            var squareCasingWeight = GetSquareCasingWeightFromLicense(casing, wheelSurfaceType, motorDriveType);
            var extraWeight = CalculateRectangularExtraWeight(casing);
            var depthCorrectionWeight = CalculateDepthCorrectionWeight(casing, wheelDiameter);

            return squareCasingWeight + extraWeight + depthCorrectionWeight;
        }

        private double GetSquareCasingWeightFromLicense(IEldaRiaInputCasingConfiguration casing,
            DorviRixWheelSurfaceType wheelSurfaceType,
            DorviRixMotorDriveType motorDriveType)
        {
            if (CurrentLicense == null)
                return 0.0;

            // The casing is reduced to a square on its shorter side; its area side² is the key for
            // both the exact match and the interpolation.
            var side = Math.Min(casing.CasingWidth, casing.CasingHeight);
            var sideSquared = side * side;
            var flangeWidthLimit = GetDefaultCasingMargin(side, wheelSurfaceType, motorDriveType);

            // A data item whose area and flange width equal the square casing's exactly replaces
            // interpolation entirely. Its weight is used as it is.
            var casingDto = CurrentLicense.CasingData.DataItems.FirstOrDefault(new CasingFlangeMatcher { TargetCasingAreaValue = sideSquared, TargetFlangeWidthLimit = flangeWidthLimit }.MatchesCasingAndFlange);
            if (casingDto != null)
                return GetCasingWeightByCasingType(casingDto, casing.CasingType);

            XmlRotaryCasingDataItem casingMinDto;
            XmlRotaryCasingDataItem casingMaxDto = GetCasingDtoRange(sideSquared, flangeWidthLimit, out casingMinDto);
            // If GetCasingDtoRange cannot bracket the area, a bound is null and 0 is returned
            // rather than an extrapolated weight.
            if (casingMaxDto == null || casingMinDto == null)
                return 0.0;

            var maxWeight = GetCasingWeightByCasingType(casingMaxDto, casing.CasingType);
            var minWeight = GetCasingWeightByCasingType(casingMinDto, casing.CasingType);

            // Linear interpolation on casing area between the two items' weights for this
            // CasingType, evaluated at sideSquared.
            return GetInterpolatedValue(casingMaxDto.CasingArea, casingMinDto.CasingArea, maxWeight, minWeight, sideSquared);
        }

        private double CalculateRectangularExtraWeight(IEldaRiaInputCasingConfiguration casing)
        {
            // если ширина == длине, значит дополнительный вес 0
            var shortSide = Math.Min(casing.CasingWidth, casing.CasingHeight);
            var longSide = Math.Max(casing.CasingWidth, casing.CasingHeight);

            if (longSide == shortSide)
                return 0.0;

            // Widening the short-side square to the rectangle adds two strips of (long − short) ×
            // short; for 1200 × 1000 that is 2·200·1000 = 400000 mm² before conversion.
            var extraWeight = ConvertMm2ToM2(2.0*(longSide - shortSide)*shortSide);

            return extraWeight*DefaultSheetThicknessM*SteelDensityKgPerM3;
        }

        private double CalculateDepthCorrectionWeight(IEldaRiaInputCasingConfiguration casing, double wheelDiameterMm)
        {
            var l1 = casing.CasingWidth;
            var c = casing.CasingHeight;
            var l = casing.CasingLength;

            // A casing of 290 mm length, within ±1 mm, is the reference depth and needs no
            // correction.
            if (Math.Abs(l - 290.0) <= 1.0)
                return 0.0;

            // The flange height is half the length beyond 236 mm minus 27, so it is exactly 0 at L
            // = 290; L = 350 gives h = 57 and flangeHeight = 30. For L below 289 it is negative
            // and the terms below reduce the weight.
            var h = (l - 236.0)/2.0;
            var d = 27.0;
            var flangeHeight = h - d;

            var extraWeight = 0.0;
            extraWeight += 2.0*(2.0*flangeHeight*(l1 + c) + 120.0*flangeHeight + 4.0*flangeHeight*(h + d));
            extraWeight += 2.0*(c/2 - 45.0)*(2.0*flangeHeight);

            // Because L − 290 equals 2·flangeHeight and L − 236 equals 2h, wheels up to 1200 mm
            // get double the width term and a side term based on h, while larger wheels get
            // flangeHeight and 2·flangeHeight instead.
            if (wheelDiameterMm <= 1200)
            {
                extraWeight += 2.0*(l1 - 5.0)*(l - 290.0);
                extraWeight += 2.0*(c/2 - 32.5)*(l - 236.0);
            }
            else
            {
                extraWeight += 2.0*(l1 - 5.0)*flangeHeight;
                extraWeight += 2.0*(c/2 - 32.5)*2.0*flangeHeight;
            }

            // The terms are summed in mm² and converted to m² before being turned into mass.
            return ConvertMm2ToM2(extraWeight)*DefaultSheetThicknessM*SteelDensityKgPerM3;
        }

        /// <summary>
        /// Averages the price per kilogram of interpolated square casings at sideMinMm and
        /// sideMaxMm; returns false, leaving pricePerKg at 0, if license data cannot bracket either
        /// side.
        /// </summary>
        private bool TryGetSquareCasingPricePerKg(double sideMinMm, double sideMaxMm, IEldaRiaInputCasingConfiguration casing, DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType, out double pricePerKg)
        {
            pricePerKg = 0.0;

            // calc pricePerKg lower to uppper bound.
            if (!GetSquareCasingPriceAndWeight(sideMinMm, casing, wheelSurfaceType, motorDriveType, out double squareCasingMinWeight, out double minKgPrice))
                return false;

            if (!GetSquareCasingPriceAndWeight(sideMaxMm, casing, wheelSurfaceType, motorDriveType, out double squareCasingMaxWeight, out double maxKgPrice))
                return false;

            // Each bound's price is divided by its own weight before averaging, so this is the
            // mean of two ratios, not total price over total weight.
            pricePerKg = (minKgPrice/squareCasingMinWeight + maxKgPrice/squareCasingMaxWeight)/2;

            return true;
        }

        /// <summary>
        /// Interpolates both weight and price of a square casing of the given side by area, like
        /// GetSquareCasingWeightFromLicense but without its exact-match shortcut or license null
        /// check; both outputs are 0 when false is returned.
        /// </summary>
        private bool GetSquareCasingPriceAndWeight(double sideMm, 
            IEldaRiaInputCasingConfiguration casing, 
            DorviRixWheelSurfaceType wheelSurfaceType, 
            DorviRixMotorDriveType motorDriveType,
            out double weight,
            out double price)
        {
            weight = 0.0;
            price = 0.0;

            var sideSquared = sideMm * sideMm;
            var casingMargin = GetDefaultCasingMargin(sideMm, wheelSurfaceType, motorDriveType);

            XmlRotaryCasingDataItem minCasingDto;
            var maxCasingDto = GetCasingDtoRange(sideSquared, casingMargin, out minCasingDto);
            if (maxCasingDto == null || minCasingDto == null)
                return false;

            var maxWeight = GetCasingWeightByCasingType(maxCasingDto, casing.CasingType);
            var minWeight = GetCasingWeightByCasingType(minCasingDto, casing.CasingType);
            var maxPrice = GetCasingPriceByCasingType(maxCasingDto, casing.CasingType);
            var minPrice = GetCasingPriceByCasingType(minCasingDto, casing.CasingType);

            // Weight and price use the same bracketing items and area, so their ratio refers to
            // the same interpolated casing.
            weight = GetInterpolatedValue(maxCasingDto.CasingArea, minCasingDto.CasingArea, maxWeight, minWeight, sideSquared);
            price = GetInterpolatedValue(maxCasingDto.CasingArea, minCasingDto.CasingArea, maxPrice, minPrice, sideSquared);

            return true;
        }

        /// <summary>
        /// The list is built once and reused while the field stays non-null. Only available wheels
        /// (AV-WD) are kept, sorted by ascending diameter, so First and Last give the smallest and
        /// largest diameter.
        /// </summary>
        private XmlRotaryWheelPriceDataItem[] AvailableWheelDiameterRange => _availableWheelDiameterRange ??
                                                                             (_availableWheelDiameterRange =
                                                                                 ((XmlRotaryWheelPriceDataItem[])GetWheelPriceItems(GetWheelData2(CurrentLicense)))
                                                                                     .Where(x =>
                                                                                         x.AV_WD_WheelAvailability)
                                                                                     .OrderBy(d =>
                                                                                         d.WheelDiameter)
                                                                                     .ToArray());

        #region IDorviRixLicenceProviderUnitTests
        /// <summary>
        /// Reports the smallest and largest available wheel diameters and a fixed default of 1000,
        /// each converted from the SI length unit to the currently selected length unit.
        /// </summary>
        public EldaRiaComponentRangeValue<PhysicalQuantity> GetWheelComponentData()
        {
            try
            {
                var result = new EldaRiaComponentRangeValue<PhysicalQuantity>();
                var lengthUnit = _physicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH);
                // First and Last rely on the ascending sort; an empty list makes them throw, and
                // the catch turns that into a null result.
                var minDiameter = AvailableWheelDiameterRange.First();
                var maxDiameter = AvailableWheelDiameterRange.Last();
                result.MinValue = _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    lengthUnit,
                    minDiameter.WheelDiameter);
                result.MaxValue = _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    lengthUnit,
                    maxDiameter.WheelDiameter);
                // The default does not come from license data and is passed in the SI unit like
                // the two bounds.
                result.DefaultValue = _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    lengthUnit,
                    1000.0);

                return result;
            }
            catch
            {
                // Ignore any errors
                return null;
            }
        }
        #endregion
    }
}
