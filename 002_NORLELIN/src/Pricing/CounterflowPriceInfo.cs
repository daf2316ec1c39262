/*
 * Holds a base price and type label, and can derive a rounded-up total and a rounded-down floor
 * price from a list of content builders. Once built, every value is read-only.
 */
namespace Pricing
{
    using NORLELIN.Abstracts.Entities;
    using ContentBuilding;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    internal class CounterflowPriceInfo : ICounterflowPriceInfo
    {
        private readonly double floorPrice;
        private readonly double totalPrice;
        private readonly string type;
        private readonly double basePrice;
        public double GetFloorPrice()
        { return floorPrice; }
        public double TotalPrice
        {
            get { return totalPrice; }
        }
        internal string Type
        {
            get { return type; }
        }
        internal double GetBasePrice()
        { return basePrice; }
        /// <summary>
        /// With this constructor, both totalPrice and floorPrice stay 0.
        /// </summary>
        internal CounterflowPriceInfo(double basePrice, string type)
        {
            this.basePrice = basePrice;
            this.type = type;
        }
        internal CounterflowPriceInfo(double basePrice, string type, List<ContentBuilder> priceItems)
        {
            this.basePrice = basePrice;
            this.type = type;
            // This removes nulls from the caller's own list, so that list is changed after the
            // call. A null list throws here.
            priceItems.RemoveAll(el => el == null);
            var anyPriceMissing = priceItems.Any(el => el.GetIsPriceMissing());
            // Total is set only when no item is missing a price; otherwise it stays 0. With items 10.2 and
            // 5.3 it becomes ceil(15.5) = 16.
            if (!anyPriceMissing)
            {
                totalPrice = Math.Ceiling(priceItems.Sum(el => el.GetPrimaryValue()));
            }
            // The floor is computed even when a price is missing. For example, secondary values
            // 3.7 and 2.6 give floor(6.3) = 6.
            floorPrice = Math.Floor(priceItems.Sum(el => el.GetSecondaryValue()));
        }
    }
}
