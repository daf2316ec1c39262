/*
 * Declares a repeatable property attribute that compares a property's value with one fixed number.
 * Validate reads the value through reflection and passes only when it is strictly greater than
 * that number. An equal or smaller value adds the message for the stored code to the caller's
 * errors and returns false.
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
    public class PropertyLessThenAttribute : BaseAttribute, IValidationRule
    {
        private readonly double _value;

        private readonly Multiple _multiple;

        private readonly DorviRixMessageCode _code;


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


        /// <summary>
        /// This is the same constant 2 that the other two comparison attributes in this namespace
        /// return.
        /// </summary>
        public int Priority
        {
            get { return 2; }
        }


        public PropertyLessThenAttribute(double value, DorviRixMessageCode code, Multiple multiple = Multiple.AND)
        {
            _value = value;
            _code = code;
            _multiple = multiple;
        }


        public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            dynamic value = propertyInfo.GetValue(o, null);

            // Example: with a bound of 5, a value of 6 passes, while 5 and 3 fail. The comparison
            // is bound at run time through dynamic.
            if (value > _value)
            {
                return true;
            }

            errors.Add(OperationMessages.FindMessage(_code));
            return false;
        }
    }
}
