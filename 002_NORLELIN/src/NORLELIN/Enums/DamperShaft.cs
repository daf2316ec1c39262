/*
 * Lists damper shaft variants, each tagged with a code, a description and two flags.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum DamperShaft
    {
        [DescriptionCodeField("R", "Round shaft 12mm length - 110mm", true, true)]
        ROUND_12_110 = 0,

        [DescriptionCodeField("N", "Rectangular shaft 12x12mm, length - 150mm", true, true)]
        RECT_12_12_150 = 1,

        /// <summary>
        /// This variant has an empty code and a false first flag, unlike the other two.
        /// </summary>
        [DescriptionCodeField("", "Rectangular shaft 12x12mm, length - 60mm", false, true)]
        RECT_12_12_60 = 2
    }
}
