/*
 * Attribute rule requiring a property's value to be strictly greater than a threshold. Because
 * AllowMultiple is set, one property can carry several of these, each with its own threshold and
 * message code. Validate reads the value through reflection; on failure it appends the message
 * found for the code and returns false.
 */
namespace SOLDELIN.Help.Validation.Attributes
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	using App.Validation;
	using SOLDELIN.Help.Message;
	using SOLDELIN.Help.Message.Enum;
	using SOLDELIN.Help.Validation.Enums;
	using RotaryHeatExchange.Messages;

	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public partial class PropertyGreaterThenAttribute : BaseAttribute, IValidationRule
	{
		private readonly double value;
		private readonly Multiple multiple;
		private readonly DorviRixMessageCode code;

		/// <summary>
		/// The message code is required here, unlike the zero rule, where it is optional.
		/// </summary>
		public PropertyGreaterThenAttribute(double value, DorviRixMessageCode code, Multiple multiple = Multiple.AND)
		{
			this.value = value;
			this.multiple = multiple;
			this.code = code;
		}

		public double Value
		{
			get { return this.value; }
		}

		public DorviRixMessageCode MessageCode
		{
			get { return this.code; }
		}

		public Multiple Multiple
		{
			get { return this.multiple; }
		}

		public int Priority
		{
			// Fixed at 2, while the zero rule uses 1.
			get { return 2; }
		}

		public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
		{
			// The comparison binds at run time. A property type without a > operator against
			// double throws instead of failing validation.
			dynamic val = propertyInfo.GetValue(o, null);
			// Equality fails. With Value 5, a property holding 5 gives 5 > 5 as false, so an error
			// is added, while 5.1 passes.
			if (!(val > this.value))
			{
				errors.Add((DorviRixOperationMessage)OperationMessages.FindMessage(this.code));
				return false;
			}

			return true;
		}
	}
}
