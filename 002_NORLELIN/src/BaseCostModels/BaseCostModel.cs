/*
 * Computes a cost figure from a length and a pitch, using seven coefficients fixed at
 * construction, and rescales values with an offset and factor. Blend is virtual, so a subclass can
 * replace it and still reach this formula through base.Blend.
 */
namespace BaseCostModels
{
    internal class BaseCostModel : ICalculator
    {
        private readonly double segmentCost;
        private readonly double endCost;
        private readonly double lengthCost;
        private readonly double innerCost;
        private readonly double fixedCost;
        private readonly double normalizeOffset;
        private readonly double normalizeFactor;
        internal BaseCostModel(double segmentCost, double endCost, double lengthCost, double innerCost, double fixedCost, double normalizeOffset, double normalizeFactor)
        {
            this.segmentCost = segmentCost;
            this.endCost = endCost;
            this.lengthCost = lengthCost;
            this.innerCost = innerCost;
            this.fixedCost = fixedCost;
            this.normalizeOffset = normalizeOffset;
            this.normalizeFactor = normalizeFactor;
        }
        public virtual double Blend(double length, double pitch)
        {
            // Trace: length 10, pitch 2, every coefficient 1 and fixedCost 0 gives (3 + 2 + 10 + 8
            // + 0) / 1000 = 0.023. A pitch of 0 yields infinity rather than an exception, since
            // this is double division.
            var cost = (((length / pitch - 2d) * segmentCost + 2d * endCost + length * lengthCost + (length - 2) * innerCost + fixedCost) / 1000d);
            return cost;
        }
        public double Normalize(double value)
        {
            // Only an exact 0 skips the offset and returns 0. Any other value, however small, gets
            // normalizeOffset added.
            if (value.Equals(0))
            {
                return 0;
            }
            var offset = normalizeOffset;
            var factor = normalizeFactor;
            return (
                factor * value / 1000d *
                0.001d * 2712d * 2d +
                value * 1.6d / 1000d + offset
            );
        }
    }
}
