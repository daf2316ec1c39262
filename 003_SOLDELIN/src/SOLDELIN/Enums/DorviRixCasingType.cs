/*
 * Casing material options tagged with codes U0, C1 and C2. WithoutCasing is zero, so
 * default(DorviRixCasingType) means no casing.
 */
using Annotations;
using System;

namespace SOLDELIN.Enums
{
    [Flags]
    public enum DorviRixCasingType
    {
        [MetadataAttribute("U0", null, true)]
        WithoutCasing = 0,

        [MetadataAttribute("C1", null, true)]
        GalvanizedSteel = 1,

        [MetadataAttribute("C2", null, true)]
        StainlessSteel = 2,
    }
}
