/*
 * Defines the option sets for season, wheel, casing configuration and motor drive choices. Most
 * are marked [Flags] and use single-bit members, so a set of choices can be OR-combined into one
 * value. Many members carry a Metadata attribute that holds a short code string, and for widths
 * and wave heights also a number. A member with value 0 stands for no choice, except in the
 * mounting-side enum, which has none.
 */
using System;
using System.Runtime.CompilerServices;
using Annotations;


namespace SOLDELIN.Enums
{
    public enum DorviRixSeason
    {
        /// <summary>
        /// WINTER = 0 makes it the default value of the enum; SUMMER implicitly gets 1.
        /// </summary>
        WINTER = 0,
        SUMMER
    }

    [Flags()]
    public enum DorviRixWheelSurfaceType
    {
        /// <summary>
        /// Because NONE is 0, x.HasFlag(NONE) is true for every value, so test for no selection
        /// with == NONE instead.
        /// </summary>
        [Metadata("NA")]
        NONE = 0,

        [Metadata("AL")]
        CONDENSATION = 1 << 0,

        [Metadata("EH")]
        ENTHALPY = 1 << 1,

        [Metadata("SR")]
        SORPTION = 1 << 2,

        [Metadata("GE")]
        EPOXY = 1 << 3,

        [Metadata("HC")]
        HYGIENIC = 1 << 4
    }

    [Flags()]
    public enum DorviRixWheelType
    {
        [Metadata("NA")]
        NONE = 0,

        [Metadata("RHX")]
        RHX = 1 << 0,

        [Metadata("RHE")]
        RHE = 1 << 1
    }

    [Flags]
    public enum DorviRixWheelWidth
    {

        [Metadata("NA")]
        None = 0,

        /// <summary>
        /// The numbers in the Metadata attributes (80, 200, 250) differ from the bit values (1, 2,
        /// 4), so code needing the width must read the attribute, not cast the enum.
        /// </summary>
        [Metadata("80", 80.0)]
        WW_80 = 1 << 0,

        [Metadata("200", 200.0)]
        WW_200 = 1 << 1,

        [Metadata("250", 250.0)]
        WW_250 = 1 << 2

    }

    [Flags]
    public enum DorviRixWheelWaveHeight
    {
        [Metadata("NA")]
        None = 0,

        [Metadata("A14", 1.4)]
        A14 = 1 << 0,

        [Metadata("A16", 1.6)]
        A16 = 1 << 1,

        /// <summary>
        /// A17 takes bit 4 although its height lies between A16 and A18, so member values are not
        /// in height order: A17 (16) is greater than A20 (8), which is 2.0.
        /// </summary>
        [Metadata("A17", 1.7)]
        A17 = 1 << 4,

        [Metadata("A18", 1.8)]
        A18 = 1 << 2,

        [Metadata("A20", 2.0)]
        A20 = 1 << 3

    }

    /// <summary>
    /// Values are single bits like the Flags enums, but without [Flags] a combined value such as
    /// ByWheel | ByCasing (3) formats with ToString as "3".
    /// </summary>
    public enum DorviRixRotaryConfigurationType
    {
        None = 0,

        ByWheel = 1 << 0,

        ByCasing = 1 << 1,

        Manual = 1 << 2
    }

    [Flags]
    public enum DorviRixMotorDriveType
    {
        [Metadata("NA")]
        None = 0,

        [Metadata("CSM1")]
        CSM1 = 1 << 0,

        [Metadata("CSM3")]
        CSM3 = 1 << 1,

        [Metadata("VSM1")]
        VSM1 = 1 << 2,

        [Metadata("VSM3")]
        VSM3 = 1 << 3,

        [Metadata("STM1")]
        STM1 = 1 << 4
    }

    /// <summary>
    /// No zero member exists, so default(DorviRixMotorDriveMountingSide) has no named side.
    /// </summary>
    [Flags()]
    public enum DorviRixMotorDriveMountingSide
    {
        [Metadata("1")]
        DMMS1 = 1 << 0,

        [Metadata("2")]
        DMMS2 = 1 << 1,

        [Metadata("3")]
        DMMS3 = 1 << 2,

        [Metadata("4")]
        DMMS4 = 1 << 3
    }
}
