/*
 * Looks up a correction factor for a frequency in one of two fixed band tables. Each lookup first
 * clamps the input to the 500 to 2500 span the tables cover and truncates it to a whole number. It
 * then scans the chosen table for the first band whose Contains accepts that number and returns
 * the band's Tolerance. Both tables are static and shared by every caller; the class holds no
 * other state.
 */
using IntRange = Ranges.IntRange;

namespace SpeedFactorTables
{
    internal abstract class SpeedCorrectionTable
    {
        /// <summary>
        /// Bands run in ascending order and their whole-number bounds adjoin with no gap or overlap
        /// from 500 to 2500. The factor rises and falls rather than growing steadily: it peaks at
        /// 0.040 only for 1536 and 1537, then drops back to 0.031 by 1606.
        /// </summary>
        internal static readonly IntRange[] NarrowBandFactors = { new IntRange(500, 523, 0.013f), new IntRange(524, 543, 0.014f), new IntRange(544, 560, 0.015f), new IntRange(561, 576, 0.016f), new IntRange(577, 600, 0.017f), new IntRange(601, 675, 0.018f), new IntRange(676, 693, 0.019f),
                                                                  new IntRange(694, 714, 0.020f), new IntRange(715, 739, 0.021f), new IntRange(740, 765, 0.022f), new IntRange(766, 789, 0.023f), new IntRange(790, 810, 0.024f), new IntRange(811, 832, 0.025f), new IntRange(833, 905, 0.026f),
                                                                  new IntRange(906, 935, 0.027f), new IntRange(936, 1026, 0.028f), new IntRange(1027, 1051, 0.029f), new IntRange(1052, 1077, 0.030f), new IntRange(1078, 1184, 0.031f), new IntRange(1185, 1209, 0.032f), new IntRange(1210, 1242, 0.033f),
                                                                  new IntRange(1243, 1261, 0.034f), new IntRange(1262, 1324, 0.033f), new IntRange(1325, 1354, 0.034f), new IntRange(1355, 1393, 0.035f), new IntRange(1394, 1435, 0.036f), new IntRange(1436, 1490, 0.037f), new IntRange(1491, 1510, 0.038f),
                                                                  new IntRange(1511, 1535, 0.039f), new IntRange(1536, 1537, 0.040f), new IntRange(1538, 1554, 0.039f), new IntRange(1555, 1562, 0.038f), new IntRange(1563, 1568, 0.037f), new IntRange(1569, 1574, 0.036f), new IntRange(1575, 1580, 0.035f),
                                                                  new IntRange(1581, 1586, 0.034f), new IntRange(1587, 1594, 0.033f), new IntRange(1595, 1605, 0.032f), new IntRange(1606, 1624, 0.031f), new IntRange(1625, 1643, 0.032f), new IntRange(1644, 1664, 0.033f), new IntRange(1665, 1798, 0.034f),
                                                                  new IntRange(1799, 1858, 0.035f), new IntRange(1859, 1878, 0.036f), new IntRange(1879, 1915, 0.035f), new IntRange(1916, 1974, 0.034f), new IntRange(1975, 1993, 0.035f), new IntRange(1994, 2026, 0.036f), new IntRange(2027, 2057, 0.037f),
                                                                  new IntRange(2058, 2128, 0.036f), new IntRange(2129, 2177, 0.037f), new IntRange(2178, 2221, 0.038f), new IntRange(2222, 2279, 0.037f), new IntRange(2280, 2331, 0.038f), new IntRange(2332, 2365, 0.039f), new IntRange(2366, 2434, 0.038f), new IntRange(2435, 2500, 0.039f)
        };

        /// <summary>
        /// Covers the same 500 to 2500 span with adjoining bounds, but with its own band edges and
        /// higher factors, from 0.031 up to 0.049 between 1516 and 1553.
        /// </summary>
        internal static readonly IntRange[] WideBandFactors = { new IntRange(500, 513, 0.031f), new IntRange(514, 529, 0.032f), new IntRange(530, 543, 0.033f), new IntRange(544, 557, 0.034f), new IntRange(558, 570, 0.035f), new IntRange(571, 589, 0.036f), new IntRange(590, 607, 0.037f),
                                                                new IntRange(608, 629, 0.036f), new IntRange(630, 674, 0.035f), new IntRange(675, 690, 0.036f), new IntRange(691, 707, 0.037f), new IntRange(708, 731, 0.038f), new IntRange(732, 758, 0.039f), new IntRange(759, 783, 0.040f),
                                                                new IntRange(784, 806, 0.041f), new IntRange(807, 833, 0.042f), new IntRange(834, 907, 0.043f), new IntRange(908, 935, 0.044f), new IntRange(936, 958, 0.045f), new IntRange(959, 981, 0.044f), new IntRange(982, 1035, 0.043f),
                                                                new IntRange(1036, 1057, 0.044f), new IntRange(1058, 1125, 0.045f), new IntRange(1126, 1191, 0.044f), new IntRange(1192, 1219, 0.045f), new IntRange(1220, 1263, 0.046f), new IntRange(1264, 1292, 0.045f),
                                                                new IntRange(1293, 1320, 0.044f), new IntRange(1321, 1358, 0.045f), new IntRange(1359, 1417, 0.046f), new IntRange(1418, 1483, 0.047f), new IntRange(1484, 1515, 0.048f), new IntRange(1516, 1553, 0.049f),
                                                                new IntRange(1554, 1565, 0.048f), new IntRange(1566, 1575, 0.047f), new IntRange(1576, 1585, 0.046f), new IntRange(1586, 1598, 0.045f), new IntRange(1599, 1633, 0.044f), new IntRange(1634, 1658, 0.045f),
                                                                new IntRange(1659, 1720, 0.046f), new IntRange(1721, 1796, 0.045f), new IntRange(1797, 1893, 0.046f), new IntRange(1894, 1912, 0.045f), new IntRange(1913, 1929, 0.044f), new IntRange(1930, 1970, 0.043f),
                                                                new IntRange(1971, 1987, 0.044f), new IntRange(1988, 2009, 0.045f), new IntRange(2010, 2063, 0.046f), new IntRange(2064, 2154, 0.045f), new IntRange(2155, 2226, 0.046f), new IntRange(2227, 2293, 0.045f),
                                                                new IntRange(2294, 2386, 0.046f), new IntRange(2387, 2429, 0.045f), new IntRange(2430, 2500, 0.046f)
        };

        /// <summary>
        /// Example: 1600.7 clamps and truncates to 1600, which lands in the 1595 to 1605 band, so
        /// the result is 0.032.
        /// </summary>
        internal static float GetNarrowFactor(double frequency)
        {
            var freq = ClampFrequency(frequency);
            // Array.Find does a linear scan and returns the first matching band, so if bands were
            // ever edited to overlap, the earlier one would win.
            return System.Array.Find(NarrowBandFactors, band => band.Contains(freq)).Tolerance;
        }

        /// <summary>
        /// Example: 1600.7 becomes 1600, which falls in the 1599 to 1633 band here, giving 0.044
        /// rather than the narrow table's 0.032.
        /// </summary>
        internal static float GetWideFactor(double frequency)
        {
            // Both getters share this clamp, so inputs outside 500 to 2500 get the factor of the
            // first or last band of the table.
            var freq = ClampFrequency(frequency);
            return System.Array.Find(WideBandFactors, band => band.Contains(freq)).Tolerance;
        }

        /// <summary>
        /// Keeps every lookup inside the tables' span, so Array.Find always searches with a value
        /// the bands cover.
        /// </summary>
        private static int ClampFrequency(double frequency)
        {
            if (frequency < 500d)
            {
                return 500;
            }
            if (frequency > 2500d)
            {
                return 2500;
            }
            // The cast truncates toward zero instead of rounding, so 1537.9 becomes 1537 and keeps
            // the narrow 0.040 factor, while 1538.0 falls to 0.039.
            return (int)frequency;
        }
    }
}
