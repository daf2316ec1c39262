namespace Pricing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SOLDELIN.Abstracts;

    using Reporting;

    /// <summary>
    /// The price summary of a group of report buffers.
    /// </summary>
    internal class PriceItem : IDorviRixPriceInfo
    {
        #region Fields

        /// <summary>
        /// The quantity.
        /// </summary>
        private readonly double quantity;

        /// <summary>
        /// The summed weight.
        /// </summary>
        private readonly double weight;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceItem"/> class.
        /// </summary>
        /// <param name="quantity">
        /// The quantity.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        internal PriceItem(double quantity, string type)
        {
            // This overload leaves the price and weight at zero and applies no margin.
            this.quantity = quantity;
            this.Type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriceItem"/> class.
        /// </summary>
        /// <param name="quantity">
        /// The quantity.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <param name="salesMargin">
        /// The sales margin.
        /// </param>
        internal PriceItem(double quantity, string type, List<ReportBuffer> items, double salesMargin)
        {
            this.quantity = quantity;
            this.Type = type;

            // Null entries are dropped before anything reads them, so the Any and Sum calls below
            // never dereference null. This mutates the caller's list in place.
            items.RemoveAll(e => e == null);

            // A single flagged component forces both totals to zero; the sums below are taken only
            // when none is flagged. An empty list also ends up at zero.
            if (items.Any(e => e.IsDataMissing()))
            {
                this.TotalPrice = 0;
                this.weight = 0;
            }
            else
            {
                // Each total is rounded once after summing rather than per item, e.g. prices 0.104
                // and 0.104 at two digits give 0.21, not 0.20.
                this.TotalPrice = Math.Round(items.Sum(e => e.GetPrice()), SOLDELIN.Entities.EldaRiaConstants.RoundingDecimals);
                this.weight = Math.Round(items.Sum(e => e.GetWeight()), SOLDELIN.Entities.EldaRiaConstants.RoundingDecimals);
            }

            if (salesMargin != 0)
            {
                // The margin applies only to the price, not the weight, and is rounded again after
                // scaling, e.g. 100 at a rate of 0.19 gives 119.
                this.TotalPrice = Math.Round(this.TotalPrice * (1 + salesMargin), SOLDELIN.Entities.EldaRiaConstants.RoundingDecimals);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the total price.
        /// </summary>
        public double TotalPrice { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        internal string Type { get; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the summed weight.
        /// </summary>
        /// <returns>
        /// The weight.
        /// </returns>
        public double GetWeight()
        {
            return this.weight;
        }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <returns>
        /// The quantity.
        /// </returns>
        internal double GetQuantity()
        {
            return this.quantity;
        }

        #endregion
    }
}
