/*
 * Attribute that stores an expected value and an equality flag for a property. Validate reads the
 * property through reflection and compares it with the stored value using Equals.
 */
namespace SOLDELIN.Help.Validation.Attributes
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	using App.Validation;
	using SOLDELIN.Help.Message;
	using SOLDELIN.Help.Validation.Enums;

	[AttributeUsage(AttributeTargets.Property)]
	public partial class PropertyEqualAttribute : BaseAttribute, IValidationRule
	{
		private Multiple multiple;
		private readonly bool isEqual;
		private readonly object value;
		private readonly int code;

		public bool IsEqual
		{
			get { return this.isEqual; }
		}

		public object Value
		{
			get { return this.value; }
		}

		public Multiple Multiple
		{
			get { return this.multiple; }
			private set { this.multiple = value; }
		}

		public int Priority
		{
			get { return this.code; }
		}

		/// <summary>
		/// Multiple stays at its enum default, and its setter is private.
		/// </summary>
		public PropertyEqualAttribute(bool isEqual, object value)
		{
			this.isEqual = isEqual;
			this.value = value;
		}

		/// <summary>
		/// Unlike the other rules here, this takes errors as an IList rather than by ref and
		/// returns nothing.
		/// </summary>
		public void Validate(object o, PropertyInfo propertyInfo, IList<DorviRixOperationMessage> errors)
		{
			dynamic val = propertyInfo.GetValue(o, null);
			if (val.Equals(this.value))
			{
			}
		}
	}
}
