/*
 * Lists plate spacings held in attributes; ordinals don't follow size, as 1.8 is 2.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum PlatesDistance
    {
        [PlatesDistanceItem(2.1)]
        PD_2p1 = 0,

        [PlatesDistanceItem(3.0)]
        PD_3 = 1,

        [PlatesDistanceItem(1.8)]
        PD_1p8 = 2
    }
}
