/*
 * Lists the three bypass kinds WITHOUT, AUTO and MANUAL, valued 0 to 2.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum BypassType
    {
        WITHOUT = 0,
        AUTO = 1,
        MANUAL = 2
    }
}
