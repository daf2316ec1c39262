using System.Collections.Concurrent;
using CubicSplines;

namespace CurveCaching
{
    internal abstract class CurveCache
    {
        private static readonly ConcurrentDictionary<double, double> PrimaryCache;
        private static readonly ConcurrentDictionary<double, double> SecondaryCache;
        private static readonly object CurveDataA;
        private static readonly object CurveDataB;
        private static readonly object CurveDataC;
        private static readonly CubicSpline PrimarySpline;
        private static readonly CubicSpline SecondarySpline;

        internal static double ClampCachedValue(double value)
        {
            // The key is the value clamped to the 500 to 2500 bounds. Each
            // distinct key is stored permanently, so widely varying inputs grow the cache without
            // limit.
            var key = System.Math.Min(System.Math.Max(value, 500d), 2500d);
            // Under concurrent calls, GetOrAdd may run the spline more than once for the same key,
            // but only one result is kept.
            return PrimaryCache.GetOrAdd(key, k => PrimarySpline.Evaluate(k));
        }

        internal static double InterpolateCached(double value)
        {
            // Keys are built the same way as in ClampCachedValue but live in a separate
            // dictionary, so the two splines never share entries.
            var key = System.Math.Min(System.Math.Max(value, 500d), 2500d);
            return SecondaryCache.GetOrAdd(key, k => SecondarySpline.Evaluate(k));
        }
    }
}
