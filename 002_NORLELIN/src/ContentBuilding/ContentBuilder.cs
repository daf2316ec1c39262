using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace ContentBuilding
{
    /// <summary>
    /// Collects formatted text and non-null items alongside a few calculated values. The flags,
    /// values and result keep their defaults until set.
    /// </summary>
    internal class ContentBuilder
    {
        /// <summary>
        /// Text
        /// </summary>
        private readonly StringBuilder _text;

        /// <summary>
        /// Items
        /// </summary>
        private readonly List<object> _items;

        /// <summary>
        /// IsPriceMissing
        /// </summary>
        private bool _isPriceMissing;

        /// <summary>
        /// PrimaryValue
        /// </summary>
        private double _primaryValue;

        /// <summary>
        /// SecondaryValue
        /// </summary>
        private double _secondaryValue;

        /// <summary>
        /// Result
        /// </summary>
        private Calculations.CalculationResult _result;

        /// <summary>
        /// ItemsToArray
        /// </summary>
        /// <returns></returns>
        internal object[] ItemsToArray()
        {
            // Returns a new array, so changing it does not change the builder's list.
            return _items.ToArray();
        }

        /// <summary>
        /// BuildText
        /// </summary>
        /// <returns></returns>
        internal string BuildText()
        {
            return _text.ToString();
        }

        /// <summary>
        /// SetIsPriceMissing
        /// </summary>
        /// <param name="value"></param>
        internal void SetIsPriceMissing(bool value)
        {
            _isPriceMissing = value;
        }

        /// <summary>
        /// GetIsPriceMissing
        /// </summary>
        /// <returns></returns>
        internal bool GetIsPriceMissing()
        {
            return _isPriceMissing;
        }

        /// <summary>
        /// SetPrimaryValue
        /// </summary>
        /// <param name="value"></param>
        internal void SetPrimaryValue(double value)
        {
            _primaryValue = value;
        }

        /// <summary>
        /// GetPrimaryValue
        /// </summary>
        /// <returns></returns>
        internal double GetPrimaryValue()
        {
            return _primaryValue;
        }

        /// <summary>
        /// SetSecondaryValue
        /// </summary>
        /// <param name="value"></param>
        internal void SetSecondaryValue(double value)
        {
            _secondaryValue = value;
        }

        /// <summary>
        /// GetSecondaryValue
        /// </summary>
        /// <returns></returns>
        internal double GetSecondaryValue()
        {
            return _secondaryValue;
        }

        /// <summary>
        /// SetResult
        /// </summary>
        /// <param name="value"></param>
        internal void SetResult(Calculations.CalculationResult value)
        {
            _result = value;
        }

        /// <summary>
        /// GetResult
        /// </summary>
        /// <returns></returns>
        internal Calculations.CalculationResult GetResult()
        {
            return _result;
        }

        /// <summary>
        /// AppendFormat
        /// </summary>
        /// <param name="format"></param>
        /// <param name="param"></param>
        internal void AppendFormat(string format, params object[] param)
        {
            // A null or empty format is skipped instead of reaching StringBuilder.AppendFormat.
            if (string.IsNullOrEmpty(format))
            {
                return;
            }

            // This still throws FormatException when a placeholder has no matching argument, such
            // as "{1}" with only one argument.
            _text.AppendFormat(format, param);
        }

        /// <summary>
        /// AddItem
        /// </summary>
        /// <param name="item"></param>
        internal void AddItem(object item)
        {
            // Null items are dropped, so ItemsToArray never returns an array containing null.
            if (item == null)
            {
                return;
            }

            _items.Add(item);
        }

        /// <summary>
        /// Append
        /// </summary>
        /// <param name="text"></param>
        internal void Append(string text)
        {
            // Null or empty text leaves the buffer unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            _text.Append(text);
        }

        /// <summary>
        /// Init
        /// </summary>
        public ContentBuilder()
        {
            // Only the text buffer and item list are created here. _result stays null, the flag
            // stays false and both values stay zero until their setters run.
            this._text = new StringBuilder();
            _items = new List<object>();
        }
    }
}
