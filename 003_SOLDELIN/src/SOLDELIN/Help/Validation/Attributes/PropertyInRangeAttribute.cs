/*
 * Declares a repeatable property attribute that checks a property's value against a range set at
 * construction. Validate reads the value through reflection and passes when it lies between
 * Minimum and Maximum, with both ends included. Otherwise it adds a message built from the stored
 * code, with the two bounds as format arguments, and returns false.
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
    public class PropertyInRangeAttribute : BaseAttribute, IValidationRule
    {
        private readonly double _min;

        private readonly double _max;

        private readonly Multiple _multiple;

        private readonly DorviRixMessageCode _code;


        public double Minimum
        {
            get { return _min; }
        }


        public double Maximum
        {
            get { return _max; }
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


        public PropertyInRangeAttribute(double min, double max, DorviRixMessageCode code, Multiple multiple = Multiple.AND)
        {
            _min = min;
            _max = max;
            _code = code;
            _multiple = multiple;
        }


        public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            dynamic value = propertyInfo.GetValue(o, null);
            // Both ends are inclusive: with bounds 0 and 100, the values 0, 50 and 100 pass, while
            // -1 and 101 fail. If min is larger than max, no value can pass.
            if (value >= this.Minimum && value <= this.Maximum)
            {
                return true;
            }

            // The bounds are passed to FormatMessage as an array in the order minimum, then
            // maximum.
            errors.Add(OperationMessages.FormatMessage(this._code, new object[] { this.Minimum, this.Maximum }));
            return false;
        }
    }
}
