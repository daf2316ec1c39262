/*
 * Marks a property with an inclusive numeric range and checks it as an IValidationRule. Validate
 * reads the property's current value from the object by reflection. If the value lies below
 * Minimum or above Maximum, it appends the message that OperationMessages.FindMessage returns for
 * MessageCode to the caller's error list. Nothing is thrown for an out-of-range value; the caller
 * works with the collected errors.
 */
namespace SOLDELIN.Help.Validation.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Message;
    using App.Validation;
    using RotaryHeatExchange.Messages;

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOutOfRangeAttribute : BaseAttribute, IValidationRule
    {
        private readonly double _minimum;
        private readonly double _maximum;
        private readonly Message.Enum.DorviRixMessageCode _messageCode;
        private int _priority = 0;
        private Validation.Enums.Multiple _multiple;

        #region Properties

        public double Minimum
        {
            get { return this._minimum; }
        }

        public double Maximum
        {
            get { return this._maximum; }
        }

        public Message.Enum.DorviRixMessageCode MessageCode
        {
            get { return this._messageCode; }
        }

        #endregion

        #region Interface implementation
        public Validation.Enums.Multiple Multiple
        {
            get { return this._multiple; }
            private set { this._multiple = value; }
        }

        public int Priority
        {
            get { return this._priority; }
        }

        public void Validate(object o, PropertyInfo propertyInfo, IList<SOLDELIN.Help.Message.DorviRixOperationMessage> errors)
        {
            // The value is read as dynamic, so the comparisons bind at run time to the property's
            // own numeric type. Both bounds are inclusive: with a range of 0 to 10, a value of 10
            // passes and 10.5 adds an error.
            dynamic value = propertyInfo.GetValue(o, null);
            if (value < Minimum || value > Maximum)
                errors.Add(OperationMessages.FindMessage(MessageCode));
        }
        #endregion
    }
}
