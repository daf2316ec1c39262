/*
 * Lists unit systems SI, IMPERIAL and CUSTOM, with SI as the zero default.
 */
using System;

namespace NORLELIN.Helper.Converter.Enums
{
    /// <summary>
    /// Quantities system.
    /// </summary>
    public enum PhysicalQuantitiesSystem
    {
        SI = 0,
        IMPERIAL = 1,
        CUSTOM = 2
    } 
}
