/*
 * Lists shaft positions NONE, L, R and MB, valued 0 to 3.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum DamperShaftPosition
    {
        NONE = 0,
        L = 1,
        R = 2,
        MB = 3
    }
}
