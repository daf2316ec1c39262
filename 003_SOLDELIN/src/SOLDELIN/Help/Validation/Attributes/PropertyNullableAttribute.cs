/*
 * Reads a property by reflection and checks it against a nullability flag, with a fixed priority
 * of 0. The message for the stored code is added to the shared error list only when the value is
 * null and null is not allowed.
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
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyNullableAttribute : BaseAttribute, IValidationRule
    {
        private readonly bool _isNullable;
        private readonly DorviRixMessageCode _code;
        private readonly Multiple _multiple;

        public PropertyNullableAttribute(bool isNullable, Multiple multiple = Multiple.AND)
        {
            _isNullable = isNullable;
            _multiple = multiple;
        }

        /// <summary>
        /// This overload leaves Multiple at its enum default, while the other overload leaves the
        /// message code at its default.
        /// </summary>
        public PropertyNullableAttribute(bool isNullable, DorviRixMessageCode code)
        {
            _isNullable = isNullable;
            _code = code;
        }

        public bool IsNullable => _isNullable;

        public DorviRixMessageCode Code => _code;

        public Multiple Multiple => _multiple;

        public int Priority => 0;

        public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            dynamic pValue = propertyInfo.GetValue(o, null);

            if
            (
                ReferenceEquals(pValue, null) &&
                !_isNullable
            )
            {
                errors.Add((DorviRixOperationMessage)MessageCodes.OperationMessages.FindMessage(_code));

                return false;
            }

            // An allowed null adds no error but still returns false, so the result is true only
            // for a non-null value.
            return !ReferenceEquals(pValue, null);
        }
    }
}
