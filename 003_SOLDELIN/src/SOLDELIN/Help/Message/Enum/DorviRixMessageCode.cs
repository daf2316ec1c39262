/*
 * Lists the numeric codes for operation messages: NONE at 0 and REC_EXCEPTION at 1, errors from
 * 512 upward and warnings from 768 upward. Every member has an explicit value, so the order of
 * members does not set any number, and several error codes appear out of numeric order.
 */
namespace SOLDELIN.Help.Message.Enum
{
    public enum DorviRixMessageCode
    {
        NONE = 0,

        REC_EXCEPTION = 1,

        //	ERROR		

        REC_ERROR_NULL = 512,

        REC_ERROR_OUT_OF_RANGE_WHEEL_DIAMETER = 513,

        REC_ERROR_OUT_OF_RANGE_TEMPERATURE = 514,

        REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO = 515,

        REC_ERROR_OUT_OF_RANGE_AIRFLOW = 516,

        REC_ERROR_OUT_OF_RANGE_RELATIVE_HUMIDITY = 517,

        REC_ERROR_OUT_OF_RANGE_BAROMETRIC_PRESSURE = 518,

        /// <summary>
        /// 535 and 546 sit among the 513–518 range errors in source order; because their values are
        /// explicit, moving them keeps each code unchanged.
        /// </summary>
        REC_ERROR_OUT_OF_RANGE_CASING_DIMENSION = 535,

        REC_ERROR_CASING_SIZING_AND_WHEEL_DIAMETER = 546,

        REC_ERROR_NOT_AVAILABLE_COMPONENT = 519,

        REC_ERROR_PRESSURE_DROP = 520,

        REC_ERROR_WRONG_MOTOR_DRIVE_TYPE = 521,

        REC_ERROR_LICENSE_DEFAULT_EXPIRED = 528,

        REC_ERROR_LICENSE_TYPE_WRONG = 529,

        REC_ERROR_LICENSE_PARSER_VERSION = 530,

        REC_ERROR_LICENSE_PROTOCOL_VERSION = 531,

        REC_ERROR_LICENSE_FILE_NOT_FOUND = 532,

        REC_ERROR_LICENSE_CUSTOMER_EXPIRED = 533,

        REC_ERROR_LICENSE_CUSTOMER_EARLY_LICENSE_ACTIVATION = 534,

        /// <summary>
        /// The winter and summer inversion errors match the two DorviRixSeason values.
        /// </summary>
        REC_ERROR_WINTER_TEMPERATURE_INVERSION = 536,

        REC_ERROR_SUMMER_TEMPERATURE_INVERSION = 537,

        REC_ERROR_WINTER_MOISTURE_INVERSION = 538,

        REC_ERROR_SUMMER_MOISTURE_INVERSION = 539,

        REC_ERROR_LICENSE_FILE_DAMAGED = 548,

        REC_ERROR_LICENSE_FILE_WRONG_EXTENSION = 549,

        REC_ERROR_LARGER_PURGE_SECTOR_REQUIRED = 550,

        REC_ERROR_OUT_OF_RANGE_MASSFLOW = 551,

        /// <summary>
        /// 552 is the highest error code; a member added after it without a value would get 553.
        /// </summary>
        REC_ERROR_OUT_OF_RANGE_MASSFLOW_RATIO = 552,

        //	WARNING

        REC_WARNING_PRESSURE_DROP = 768,

        REC_WARNING_VELOCITY = 769,

        REC_WARNING_LICENSE_CUSTOMER_EXPIRES = 771,

        REC_WARNING_LICENSE_DATA_NOT_FOUND = 772,

        /// <summary>
        /// No warning has the value 770 or 773; a member added after 774 without a value would get
        /// 775.
        /// </summary>
        REC_WARNING_INSULATION_PRICE_AND_WEIGHT = 774
    }
}
