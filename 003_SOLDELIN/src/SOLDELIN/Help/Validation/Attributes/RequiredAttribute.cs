/*
 * Tags a property as required, storing the message code to report, with Multiple fixed at AND and
 * Priority at 0.
 */
namespace SOLDELIN.Help.Validation.Attributes
{
    using System;
    using App.Validation;
    using SOLDELIN.Help.Validation.Enums;

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredAttribute : BaseAttribute, IValidationRule
    {
        private Message.Enum.DorviRixMessageCode _code;
        private readonly Multiple _multiple;
        private int _priority = 0;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the attribute with
        /// a given message code.
        /// </summary>
        internal RequiredAttribute(Message.Enum.DorviRixMessageCode code)
        {
            this._code = code;
            this._multiple = Multiple.AND;
        }

        #region Interface implementation
        public Multiple Multiple
        {
            get { return this._multiple; }
        }

        public int Priority
        {
            get { return this._priority; }
        }
        #endregion
    }
}
