/*
 * Extends the base cost with material, handling and fixed-charge terms built from frame, plate and
 * handling settings. Blend is overridden to return the full Calculate total, so callers holding a
 * BaseCostModel reference get the extended figure.
 */
namespace EnergyCostModels
{
    using BaseCostModels;
    internal class ExtendedCostModel : BaseCostModel
    {
        private readonly double frameWidth;
        private readonly double frameSpacing;
        private readonly double plateSize;
        private readonly double fixedCharge;
        private readonly double handlingBase;
        private readonly double handlingRate;
        internal ExtendedCostModel
        (
            double segmentCost, double endCost, double lengthCost, double innerCost, double fixedCost, double frameWidth,
            double frameSpacing, double plateSize, double fixedCharge, double handlingBase, double handlingRate,
            double normalizeOffset, double normalizeFactor
        ) : base(segmentCost, endCost, lengthCost, innerCost, fixedCost, normalizeOffset, normalizeFactor)
        {
            this.frameWidth = frameWidth;
            this.frameSpacing = frameSpacing;
            this.plateSize = plateSize;
            this.fixedCharge = fixedCharge;
            this.handlingBase = handlingBase;
            this.handlingRate = handlingRate;
        }
        /// <summary>
        /// Calculate reaches the base formula through base.Blend, not Blend, which prevents this
        /// override from calling itself endlessly.
        /// </summary>
        public override double Blend(double length, double pitch)
        { return Calculate(length, pitch); }
        internal double Calculate(double length, double pitch, double presetBaseCost = 0)
        {
            // A preset of 0 is treated as not supplied, so a real base cost of exactly 0 cannot be
            // passed in. The base formula is used instead.
            var baseCost = presetBaseCost.Equals(0) ? base.Blend(length, pitch) : presetBaseCost;
            var size = length;
            var width = frameWidth;
            var gap = frameSpacing;
            var plate = plateSize;
            var charge = fixedCharge;
            var handlingFixed = handlingBase;
            var handlingFactor = handlingRate;
            var scaledSize = size * 3.6;
            var sealCost = scaledSize * 0.08 / 1000;
            // For size 500: 56 + 500 / 50 * 0.03 * 280 = 56 + 84 = 140. This is later divided by
            // 1000 in materialCost.
            var assemblyCost = 56 + size / 50 * 0.03 * 280;
            var sheetMass = 38.0 / 1000000d * size / 1000 * 2712;
            var frameMass = (width / 1000d - 0.004) *
                (width / 1000d - 0.004 + 0.098) * 0.0005 * 2712;
            var plateMass = (plate * plate) / 1000000d * 0.001 * 2712;
            // The frame count is size / gap, so a frameSpacing of 0 makes the material cost
            // infinite. The count is fractional, not rounded.
            var materialCost = 2 * plateMass + size / gap * frameMass + 4 * sheetMass + sealCost + assemblyCost / 1000;
            var fixedPart = charge;
            var handlingVariable = handlingFactor * size / 500;
            // For handlingBase 100, handlingRate 50 and size 1000: (100 + 50 * 1000 / 500) / 1000
            // = 0.2.
            var handlingCost = (handlingFixed + handlingVariable) / 1000;
            // Base and material costs are doubled, while the fixed charge and handling are added
            // once.
            var total = baseCost * 2d + materialCost * 2d + fixedPart + handlingCost;
            return total;
        }
    }
}
