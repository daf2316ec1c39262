/*
 * Defines twenty arrangement slots as single-bit flags, from SlotA = 1 up to SlotT = 524288
 * (2^19), so any set of slots combines into one int with bitwise OR.
 */
using Annotations;
using System;

namespace SOLDELIN.Enums
{
    /// <summary>
    /// Each value is a distinct power of two, so a combined value can be tested per slot with
    /// HasFlag or a bitwise AND; for example, SlotA | SlotC = 5, and 5 &amp; SlotC = 4.
    /// </summary>
    [Flags]
    public enum DorviRixArrangementType
    {
        /// <summary>
        /// No member has the value 0, so default(DorviRixArrangementType) matches no named slot.
        /// </summary>
        [MetadataAttribute(null, null, true)]
        SlotA = 1,
        /// <summary>
        /// Every slot carries the same MetadataAttribute arguments as SlotA.
        /// </summary>
        [MetadataAttribute(null, null, true)]
        SlotB = 2,
        [MetadataAttribute(null, null, true)]
        SlotC = 4,
        [MetadataAttribute(null, null, true)]
        SlotD = 8,
        [MetadataAttribute(null, null, true)]
        SlotE = 16,
        [MetadataAttribute(null, null, true)]
        SlotF = 32,
        [MetadataAttribute(null, null, true)]
        SlotG = 64,
        [MetadataAttribute(null, null, true)]
        SlotH = 128,
        [MetadataAttribute(null, null, true)]
        SlotI = 256,
        [MetadataAttribute(null, null, true)]
        SlotJ = 512,
        [MetadataAttribute(null, null, true)]
        SlotK = 1024,
        [MetadataAttribute(null, null, true)]
        SlotL = 2048,
        [MetadataAttribute(null, null, true)]
        SlotM = 4096,
        [MetadataAttribute(null, null, true)]
        SlotN = 8192,
        [MetadataAttribute(null, null, true)]
        SlotO = 16384,
        [MetadataAttribute(null, null, true)]
        SlotP = 32768,
        [MetadataAttribute(null, null, true)]
        SlotQ = 65536,
        [MetadataAttribute(null, null, true)]
        SlotR = 131072,
        [MetadataAttribute(null, null, true)]
        SlotS = 262144,
        /// <summary>
        /// SlotT occupies bit 19. Further slots would keep doubling, and the int backing type has
        /// room up to bit 30 before reaching the sign bit.
        /// </summary>
        [MetadataAttribute(null, null, true)]
        SlotT = 524288,
    }
}
