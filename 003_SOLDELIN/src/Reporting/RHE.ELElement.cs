namespace Reporting
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// An Output Descriptor
    /// </summary>
    internal class ReportBuffer
    {
        #region Fields

        /// <summary>
        /// The text buffer.
        /// </summary>
        private readonly StringBuilder text;

        /// <summary>
        /// The content.
        /// </summary>
        private readonly List<object> items;

        /// <summary>
        /// The missing-data flag.
        /// </summary>
        private bool dataMissing;

        /// <summary>
        /// The price.
        /// </summary>
        private double price;

        /// <summary>
        /// The weight.
        /// </summary>
        private double weight;

        /// <summary>
        /// The kind.
        /// </summary>
        private ComponentKind.LicenseCellRange kind;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportBuffer"/> class.
        /// </summary>
        public ReportBuffer()
        {
            // Both collections are created here and never replaced, so the getters and append
            // methods never see null fields.
            this.text = new StringBuilder();
            this.items = new List<object>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <returns>
        /// The items.
        /// </returns>
        internal object[] GetItems()
        {
            // A new array is returned each call, so changing it never alters the stored items,
            // though the item objects themselves are shared.
            return this.items.ToArray();
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <returns>
        /// The text.
        /// </returns>
        internal string GetText()
        {
            // The text is built on every call, so repeated reads of a large buffer allocate a new
            // string each time.
            return this.text.ToString();
        }

        /// <summary>
        /// Sets the missing-data flag.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal void SetDataMissing(bool value)
        {
            // PriceItem treats a set flag on any buffer in its group as a reason to zero the
            // group's totals.
            this.dataMissing = value;
        }

        /// <summary>
        /// Gets the missing-data flag.
        /// </summary>
        /// <returns>
        /// The flag.
        /// </returns>
        internal bool IsDataMissing()
        {
            return this.dataMissing;
        }

        /// <summary>
        /// Sets the price.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal void SetPrice(double value)
        {
            // The price is stored as given; rounding happens only when PriceItem sums a group.
            this.price = value;
        }

        /// <summary>
        /// Gets the price.
        /// </summary>
        /// <returns>
        /// The price.
        /// </returns>
        internal double GetPrice()
        {
            return this.price;
        }

        /// <summary>
        /// Sets the weight.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal void SetWeight(double value)
        {
            this.weight = value;
        }

        /// <summary>
        /// Gets the weight.
        /// </summary>
        /// <returns>
        /// The weight.
        /// </returns>
        internal double GetWeight()
        {
            return this.weight;
        }

        /// <summary>
        /// Sets the kind.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal void SetKind(ComponentKind.LicenseCellRange value)
        {
            this.kind = value;
        }

        /// <summary>
        /// Gets the kind.
        /// </summary>
        /// <returns>
        /// The kind.
        /// </returns>
        internal ComponentKind.LicenseCellRange GetKind()
        {
            return this.kind;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Writes formatted text to the Output.
        /// </summary>
        /// <param name="text_">
        /// The text_.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        internal void AppendFormat(string text_, params object[] param)
        {
            if (!string.IsNullOrEmpty(text_))
            {
                // The text is used as a composite format string, so literal braces in it must be
                // doubled or AppendFormat throws a FormatException; null or empty text is ignored
                // without that check.
                this.text.AppendFormat(text_, param);
            }
        }

        /// <summary>
        /// Adds an item.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        internal void AddItem(object item)
        {
            if (item != null)
            {
                // Null items are never stored, so every entry returned by GetItems is non-null.
                this.items.Add(item);
            }
        }

        /// <summary>
        /// Writes text to the Output with a new line added at the end.
        /// </summary>
        /// <param name="text_">
        /// The text_.
        /// </param>
        internal void AppendText(string text_)
        {
            if (!string.IsNullOrEmpty(text_))
            {
                // Unlike AppendFormat, this ends the text with the environment's line break, so
                // callers that need separate lines should use it or add the break themselves.
                this.text.AppendLine(text_);
            }
        }

        #endregion
    }
}
