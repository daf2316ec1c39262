/*
 * Checks a numeric property, read by reflection, against a fixed bound, and adds the message
 * looked up for its code to the shared error list when the check fails. The bound, code and
 * Multiple mode are fixed at construction, and the priority is always 2.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using App.Validation;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using SOLDELIN.Help.Validation.Enums;
using RotaryHeatExchange.Messages;

namespace SOLDELIN.Help.Validation.Attributes
{
    /// <summary>
    /// AllowMultiple lets one property carry several bounds, each with its own code and Multiple
    /// mode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class PropertyLessThenOrEqualAttribute : BaseAttribute, IValidationRule
    {
        private readonly double _value;
        private readonly Multiple _multiple;
        private readonly DorviRixMessageCode _code;

        public PropertyLessThenOrEqualAttribute(double value, DorviRixMessageCode code, Multiple multiple = Multiple.AND)
        {
            _value = value;
            _code = code;
            _multiple = multiple;
        }

        public double Value => _value;

        public DorviRixMessageCode MessageCode => _code;

        public Multiple Multiple => _multiple;

        public int Priority => 2;

        public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            dynamic pValue = propertyInfo.GetValue(o, null);
            
            // The check fails when the value is not greater than or equal to the bound, so with a
            // bound of 5 a value of 3 fails and 5 passes.
            if ((bool) (!(pValue >= _value)))
            {
                errors.Add((DorviRixOperationMessage)MessageCodes.OperationMessages.FindMessage(_code));

                return false;
            }

            return true;
        }
    }
}
