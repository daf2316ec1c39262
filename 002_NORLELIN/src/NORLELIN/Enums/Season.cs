/*
 * Lists the two seasons, WINTER as the zero default and SUMMER.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum Season
    {
        WINTER = 0,
        SUMMER = 1
    }
}
