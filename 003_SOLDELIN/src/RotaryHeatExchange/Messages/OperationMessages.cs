/*
 * Keeps a fixed catalogue of user-facing error and warning texts, keyed by DorviRixMessageCode,
 * and gives callers copies of them. The static constructor fills one shared list through AddError
 * and AddWarning, which both pass through RegisterMessage so that no code is registered twice.
 * ValidateRegisteredCodes then checks that every enum value that is not exempt received a text.
 * Callers only use FindMessage, which searches that list through LookupMessage and copies the hit
 * before any arguments are attached.
 */
using SOLDELIN.Help.Message.Enum;
using System.Collections.Generic;
using System;
using System.Text;
using System.Linq;

namespace RotaryHeatExchange.Messages {
    /// <summary>
    /// The class is abstract and has only static members, so it cannot be instantiated directly;
    /// all of its state lives in the static list below.
    /// </summary>
    abstract class OperationMessages {
        /// <summary>
        /// Filled once by RegisterMessages and afterwards only read; list order matters because
        /// LookupMessage returns the first match.
        /// </summary>
        private static List<SOLDELIN.Help.Message.DorviRixOperationMessage> messages ;

        /// <summary>
        /// The runtime runs this once, before the type is first used; if registration or validation
        /// throws here, the error surfaces as a TypeInitializationException, and every later use of
        /// the type fails as well.
        /// </summary>
        static OperationMessages() { RegisterMessages(); }
        private static void RegisterMessages() {
            // The list must exist before the first AddError below, because RegisterMessage and
            // LookupMessage both read it.
            messages = new List<SOLDELIN.Help.Message.DorviRixOperationMessage>();

            AddError(DorviRixMessageCode.REC_ERROR_WINTER_TEMPERATURE_INVERSION, "For winter calculation the exhaust inlet temperature cannot be lower than the supply inlet temperature.");
            AddError(DorviRixMessageCode.REC_ERROR_SUMMER_TEMPERATURE_INVERSION, "For summer calculation the exhaust inlet temperature cannot be higher than the supply inlet temperature.");
            AddError(DorviRixMessageCode.REC_ERROR_WINTER_MOISTURE_INVERSION, "For winter calculation the exhaust inlet humidity ratio cannot be lower than the supply inlet humidity ratio.");
            AddError(DorviRixMessageCode.REC_ERROR_SUMMER_MOISTURE_INVERSION, "For summer calculation the exhaust inlet humidity ratio cannot be higher than the supply inlet humidity ratio.");
            AddError(DorviRixMessageCode.REC_ERROR_CASING_SIZING_AND_WHEEL_DIAMETER, "The minimum casing dimension for specified wheel diameter is {0} mm.");
            AddError(DorviRixMessageCode.REC_ERROR_LARGER_PURGE_SECTOR_REQUIRED, "The larger purge sector option (B) must be specified.");
            // Numbered placeholders take the arguments passed to FindMessage in the order given;
            // here the first is the calculated pressure drop and the second is the allowed
            // maximum.
            AddError(DorviRixMessageCode.REC_ERROR_PRESSURE_DROP, "Selection not available as calculated pressure drop of {0} exceeds the maximum allowable pressure drop of {1}.");

            // Warnings are stored with IsError false and go through the same duplicate-code check
            // as errors.
            AddWarning(DorviRixMessageCode.REC_WARNING_INSULATION_PRICE_AND_WEIGHT, "To calculate the price and weight of the extra insulation, we will need to get specifications from you. We will contact you to discuss the details. The calculated price and weight will not include this option");
            AddWarning(DorviRixMessageCode.REC_WARNING_PRESSURE_DROP, "Pressure drop above recommended maximum of {0}");
            AddWarning(DorviRixMessageCode.REC_WARNING_VELOCITY, "Velocity face is below then {0}");

            AddWarning(DorviRixMessageCode.REC_WARNING_LICENSE_CUSTOMER_EXPIRES, "The current license is about to expire! Number of days until the license expires: {0}. Please contact our managers to get a new license file.");
            AddWarning(DorviRixMessageCode.REC_WARNING_LICENSE_DATA_NOT_FOUND, "For some selected components no data was found, price and weight values were reset! Please contact our manager for an updated price file with these components or change the selection parameters. Component list: {0}");

            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_DEFAULT_EXPIRED, "Current version of Rotary Heat Exchanger Selection Software has expired! Please, download the new version from the official website or contact our manager!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_NOT_FOUND, "License file not found! Please check the file path and try again!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EXPIRED, "Current license for Rotary Heat Exchanger Selection Software has expired! Please, contact our manager to get a new license file!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EARLY_LICENSE_ACTIVATION, "The imported license cannot be activated yet, as its activation period does not correspond to the current date. You can use this license from {0}");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_WRONG_EXTENSION, "You are trying to load another file {0} with an unsupported {1} extension as a license. This function only supports files with {2} extension. Specify the path to the license file with the correct format");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_PROTOCOL_VERSION, "Protocol version and data format not supported! Please, update your software or request another license file from our managers!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_TYPE_WRONG, "This type of license is not intended for this software! Please, update your software or request another license file from our managers!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION, "Parser algorithm version is not supported! Please, update your software or request another license file from our managers!");
            AddError(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED, "The license file is damaged and cannot be read! Check the license file or contact to our manager via email info@vendor.example");

            AddError(DorviRixMessageCode.REC_ERROR_WRONG_MOTOR_DRIVE_TYPE, "{0} motor type is not supported in the current configuration. Change the motor type or rotor wheel material and try the calculation again. Available motor types: {1}");

            // This template expects six arguments: the three minimum casing dimensions followed by
            // the three maximum ones.
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_CASING_DIMENSION, "The specified dimensions of the rotary heat exchanger casing are out of range. Minimum: [{0} x {1} x {2}]; Maximum: [{3} x {4} x {5}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_WHEEL_DIAMETER, "The rotary heat exchanger wheel diameter must be within [{0}] to [{1}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW, "The massflow value must be within [{0}] to [{1}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_MASSFLOW_RATIO, "The massflow ratio is [{0}] and must be within [{1}] to [{2}]!");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW, "The airflow value must be within [{0}] to [{1}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_AIRFLOW_RATIO, "The airflow ratio is [{0}] and must be within [{1}] to [{2}]!");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_TEMPERATURE, "The temperature value must be within [{0}] to [{1}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_RELATIVE_HUMIDITY, "The relative humidity value must be within [{0}] to [{1}]");
            AddError(DorviRixMessageCode.REC_ERROR_OUT_OF_RANGE_BAROMETRIC_PRESSURE, "The barometric pressure value must be within [{0}] - [{1}]");

            AddError(DorviRixMessageCode.REC_ERROR_NOT_AVAILABLE_COMPONENT, "The specified component or configuration [{0}] is currently not available!");
            AddError(DorviRixMessageCode.REC_ERROR_NULL, "The {0} can't be null");

            // Runs last, after every registration above, because it reports any enum code that has
            // no entry in the list.
            ValidateRegisteredCodes();
        }

        /// <summary>
        /// Returns a copy of the registered instance, so arguments added to it stay with this
        /// caller.
        /// </summary>
        public static SOLDELIN.Help.Message.DorviRixOperationMessage FindMessage(SOLDELIN.Help.Message.Enum.DorviRixMessageCode code) => LookupMessage(code)?.Copy();
        /// <summary>
        /// Appends args to the argument list of the copy in the order given, and returns null when
        /// no entry matches the code.
        /// </summary>
        public static SOLDELIN.Help.Message.DorviRixOperationMessage FindMessage(SOLDELIN.Help.Message.Enum.DorviRixMessageCode code, params object[] args) {
            // Goes through the single-argument overload so that the arguments land on a copy, not
            // on the registered template that later callers share.
            SOLDELIN.Help.Message.DorviRixOperationMessage message = FindMessage(code); if (message == null)
                return null;

            message.GetArgumentList().AddRange(args);
            return message;
        }

        /// <summary>
        /// This function is designed to register a warning
        /// </summary>
        private static void AddWarning(SOLDELIN.Help.Message.Enum.DorviRixMessageCode b, object message) {
            var build = new SOLDELIN.Help.Message.DorviRixOperationMessage {Code = b};
            build.IsError = false;
            // The cast needs message to be a string; any other type throws InvalidCastException
            // while the static constructor is running.
            build.Message = (string)message;
            RegisterMessage(build);
        }
        /// <summary>
        /// This function is designed to register an error
        /// </summary>
        private static void AddError(SOLDELIN.Help.Message.Enum.DorviRixMessageCode b, object message, SOLDELIN.Help.Message.Enum.DorviRixMessageCode replaceMessageCode = SOLDELIN.Help.Message.Enum.DorviRixMessageCode.NONE) {
            var build = new SOLDELIN.Help.Message.DorviRixOperationMessage();
            build.Code = b;
            build.IsError = true;
            build.Message = (string)message;
            // The optional replacement code is stored as a raw code, and LookupMessage compares
            // requested codes against GetRawCode as well, so a value other than NONE lets this
            // entry answer lookups for that code too.
            build.SetRawCode(replaceMessageCode);
            RegisterMessage(build);
        }

        /// <summary>
        /// Adds the message to the message list; each code may be registered only once
        /// </summary>
        private static void RegisterMessage(object message) {
            // The check goes through LookupMessage, so a new code collides with an existing
            // entry's Code and also with its raw code; either collision throws and aborts the
            // static constructor.
            if (IsCodeRegistered(((SOLDELIN.Help.Message.DorviRixOperationMessage)message).Code))
                throw new Exception(string.Format("The operation message with code [{0}] is exist!",((SOLDELIN.Help.Message.DorviRixOperationMessage)message).Code));

            messages.Add((SOLDELIN.Help.Message.DorviRixOperationMessage)message);
        }

        /// <summary>
        /// Checking the item for this code in the message list
        /// </summary>
        private static bool IsCodeRegistered(SOLDELIN.Help.Message.Enum.DorviRixMessageCode code) => LookupMessage(code) != null;
        private static SOLDELIN.Help.Message.DorviRixOperationMessage LookupMessage(SOLDELIN.Help.Message.Enum.DorviRixMessageCode code) {
            // A linear search that returns the first entry whose Code equals the requested code or
            // whose raw code matches it under object.Equals; when several entries qualify, the
            // earliest registered one wins.
            return messages.FirstOrDefault(el => el.Code.Equals(code) || object.Equals(el.GetRawCode(), code));
        }

        private static void ValidateRegisteredCodes() {
            // Takes every declared value of the enum, so adding a code to DorviRixMessageCode
            // without registering a text here makes type initialization fail.
            DorviRixMessageCode[] values = (DorviRixMessageCode[])Enum.GetValues(typeof(DorviRixMessageCode));
            var sb = new StringBuilder(500);
            for (int i = 0; i < values.Length; i++) {
                DorviRixMessageCode el = values[i];
                // NONE, REC_EXCEPTION and codes marked obsolete (checked below) need no text and
                // are skipped.
                if (el.Equals(DorviRixMessageCode.NONE))
                    continue;

                if (el.Equals(DorviRixMessageCode.REC_EXCEPTION))
                    continue;

                // Codes that carry ObsoleteAttribute, as reported by EnumExtension.GetAttribute,
                // are exempt and may stay unregistered.
                if (EnumExtension.GetAttribute<ObsoleteAttribute>(el) != null)
                    continue;

                // This compares Code only, not the raw code, so a code that is reachable only as
                // some entry's replacement code still counts as missing.
                if (messages.FirstOrDefault(e => e.Code.Equals(el)) == null)
                    sb.AppendFormat("{0}; ", el);
            }

            // Missing codes are collected first and reported together in one exception; with two
            // missing codes, for example, the list holds both names, each followed by "; ".
            if (sb.Length > 0)
                throw new Exception(String.Format("Message codes in {0} are not registered in the {1}; Codes: {2}", nameof(DorviRixMessageCode), "DorviRixMessageProvider", sb));
        }
    }
}
