/*
 * Flags enum in which Horizontal and Vertical can combine; None is zero.
 */
using System;

namespace SOLDELIN.Enums
{
    [Flags]
    public enum DorviRixArrangementOrientationType
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2
    }
}
