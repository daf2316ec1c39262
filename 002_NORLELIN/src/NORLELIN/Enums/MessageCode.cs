/*
 * Enumerates codes for messages from exchanger operations: none, unregistered, a general
 * exception, numbered error and message codes, and a license code.
 */
namespace NORLELIN.Enums
{
    /// <summary>
    /// CEC exchanger operation message data code.
    /// </summary>
    public enum MessageCode
    {
        NONE = 0,
        UNREGISTERED = 1,
        CEC_EXCEPTION = 2,
        CEC_ERROR_CODE_1 = 3,
        CEC_ERROR_CODE_4 = 4,
        CEC_ERROR_CODE_5 = 5,
        CEC_ERROR_CODE_6 = 6,
        /// <summary>
        /// Values are sequential and don't match the number in the name from here on:
        /// CEC_ERROR_CODE_8 is 7, and error numbers 2, 3 and 7 have no member.
        /// </summary>
        CEC_ERROR_CODE_8 = 7,
        CEC_ERROR_CODE_9 = 8,
        CEC_ERROR_CODE_10 = 9,
        CEC_ERROR_CODE_11 = 10,
        CEC_ERROR_CODE_12 = 11,
        CEC_ERROR_CODE_13 = 12,
        CEC_ERROR_CODE_14 = 13,
        CEC_ERROR_CODE_15 = 14,
        CEC_ERROR_CODE_16 = 15,
        CEC_ERROR_CODE_17 = 16,
        CEC_ERROR_CODE_18 = 17,
        CEC_ERROR_CODE_19 = 18,
        CEC_ERROR_CODE_20 = 19,
        CEC_ERROR_CODE_21 = 20,
        /// <summary>
        /// Message codes run from 21 to 28, with numbers 6, 7 and 8 absent.
        /// </summary>
        CEC_MESSAGE_CODE_1 = 21,
        CEC_MESSAGE_CODE_4 = 22,
        CEC_MESSAGE_CODE_5 = 23,
        CEC_MESSAGE_CODE_9 = 24,
        CEC_MESSAGE_CODE_10 = 25,
        CEC_MESSAGE_CODE_11 = 26,
        CEC_MESSAGE_CODE_12 = 27,
        CEC_MESSAGE_CODE_13 = 28,
        /// <summary>
        /// The license code comes last, at 29.
        /// </summary>
        CEC_ERROR_CODE_LICENSE_NOT_BEGIN = 29
    }
}
