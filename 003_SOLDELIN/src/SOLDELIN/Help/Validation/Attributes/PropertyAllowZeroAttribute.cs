/*
 * Attribute rule that flags a property whose value is zero when zero is not allowed. Validate
 * reads the property through reflection, tests it with Equals against the integer 0, and on a
 * disallowed zero appends the message looked up by the stored code.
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

	[AttributeUsage(AttributeTargets.Property)]
	public partial class PropertyAllowZeroAttribute : BaseAttribute, IValidationRule
	{
		private readonly bool isAllowZero;
		private readonly DorviRixMessageCode code;
		private readonly Multiple multiple;

		public bool IsAllowZero
		{
			get { return this.isAllowZero; }
		}

		public DorviRixMessageCode Code
		{
			get { return this.code; }
		}

		public Multiple Multiple
		{
			get { return this.multiple; }
		}

		public int Priority
		{
			get { return 1; }
		}

		/// <summary>
		/// Leaves code at its enum default, so a disallowed zero reports the message found for that
		/// default.
		/// </summary>
		public PropertyAllowZeroAttribute(bool isAllowZero, Multiple multiple = Multiple.AND)
		{
			this.isAllowZero = isAllowZero;
			this.multiple = multiple;
		}

		/// <summary>
		/// Leaves multiple at its enum default instead of taking it as a parameter.
		/// </summary>
		public PropertyAllowZeroAttribute(bool isAllowZero, DorviRixMessageCode code)
		{
			this.isAllowZero = isAllowZero;
			this.code = code;
		}

		public bool Validate(object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
		{
			dynamic value = propertyInfo.GetValue(o, null);
			dynamic isZero = value.Equals(0);
			if (!this.isAllowZero && isZero)
			{
				errors.Add((DorviRixOperationMessage)OperationMessages.FindMessage(this.code));
			}

			// The result says whether the value is non-zero, whatever isAllowZero holds: an
			// allowed zero still returns false but adds no error.
			return !isZero;
		}
	}
}
