/*
 * Declares an attribute that can be placed several times on one property and checks that
 * property's current value against a fixed number given at construction. Validate reads the value
 * through reflection and passes when it is less than or equal to that number. Otherwise it appends
 * the message for the stored code to the caller's error list and returns false. Multiple defaults
 * to AND and Priority is fixed at 2; Validate reads neither.
 */
using App.Validation;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using SOLDELIN.Help.Validation.Enums;
using RotaryHeatExchange.Messages;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SOLDELIN.Help.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class PropertyGreaterThenOrEqualAttribute : BaseAttribute, IValidationRule
    {
        private readonly double _value;

        private readonly Multiple _multiple;

        private readonly DorviRixMessageCode _code;
        /// <summary>
        /// Constructor for property greaterThenOrEqual.
        /// </summary>
        /// <param name="value">Value for comparison</param>
        /// <param name="code">Message code</param>
        /// <param name="multiple">Multiple condition within many attributes</param>
        public PropertyGreaterThenOrEqualAttribute(double value, DorviRixMessageCode code, Multiple multiple = Multiple.AND)
        {
            _value = value;
            _code = code;
            _multiple = multiple;
        }


        /// <summary>
        /// Comparison value.
        /// </summary>
        public double Value
        {
            get { return _value; }
        }


        public DorviRixMessageCode MessageCode
        {
            get { return _code; }
        }


        public Multiple Multiple
        {
            get { return _multiple; }
        }


        public int Priority
        {
            get { return 2; }
        }


        public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            // The value is held as dynamic, so the comparison with the double bound is resolved at
            // run time for whatever numeric type the property has.
            dynamic value = propertyInfo.GetValue(o, null);

            // Example: with a bound of 10, values of 10 or 7 return true, while 12 adds the
            // message and returns false.
            if (value <= _value)
            {
                return true;
            }

            // The message is added to the existing list, so messages from earlier rules stay in
            // place. It is looked up by code alone, with no bound values passed in.
            errors.Add(OperationMessages.FindMessage(_code));
            return false;
        }

    }
}
