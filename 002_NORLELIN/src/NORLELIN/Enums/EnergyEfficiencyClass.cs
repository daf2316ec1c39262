/*
 * Lists efficiency classes H1 to H4, with UNDENTIFY as the zero default.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum EnergyEfficiencyClass
    {
        UNDENTIFY = 0,
        H1 = 1,
        H2 = 2,
        H3 = 3,
        H4 = 4
    }
}
