/*
 * Internal list of damper arrangements, each tagged with a short code and a description; every
 * member passes true for both flags.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    enum DamperType
    {
        /// <summary>
        /// NONE is the zero default and the only member with an empty code.
        /// </summary>
        [DescriptionCodeField("", "NO DAMPERS", true, true)]
        NONE = 0,

        /// <summary>
        /// Per the descriptions, the first code letter is S for a fixed damper or C for one fixed
        /// in the center, and the second is L or R for the shaft side or M for the motor bracket
        /// with a 12x12x60 mm shaft.
        /// </summary>
        [DescriptionCodeField("SL", "Fixed (unremovable) damper, shaft position - left", true, true)]
        SL = 1,

        [DescriptionCodeField("SR", "Fixed (unremovable) damper, shaft position - right", true, true)]
        SR = 2,

        [DescriptionCodeField("SM", "Fixed (unremovable) damper, with motor mounting bracket, shaft rectangular 12x12x60mm", true, true)]
        SM = 3,

        [DescriptionCodeField("CL", "Fixed (unremovable) damper in center, shaft position - left", true, true)]
        CL = 4,

        [DescriptionCodeField("CR", "Fixed (unremovable) damper in center, shaft position - right", true, true)]
        CR = 5,

        [DescriptionCodeField("CM", "Fixed (unremovable) damper in center, with motor mounting bracket, shaft rectangular 12x12x60mm", true, true)]
        CM = 6
    }
}
