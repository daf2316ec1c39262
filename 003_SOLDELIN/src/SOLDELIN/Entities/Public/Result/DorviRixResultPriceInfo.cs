using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities.Public;
namespace SOLDELIN.Entities.Public.Result
{	/// <summary>
	/// Provides information about price of <see cref="T:SOLDELIN.Abstracts.IDorviRixResult" /> 
	/// </summary>
	[Guid("931A2C99-78EF-49E8-80F5-A7FE5636A318")]
	[ComDefaultInterface(typeof(IDorviRixResultPriceInfo))]
	[ComVisible(true)]
	public class DorviRixResultPriceInfo : DorviRixInputPriceConfiguration, IDorviRixResultPriceInfo, IDorviRixInputPriceConfiguration
	{
		/// <summary>
		/// Gets the price.
		/// </summary>
		/// <value>
		/// The price.
		/// </value>
		public double Price
		{
			get
			{
				// An exact zero coefficient means no rate is set, and the euro base price is
				// returned unconverted. For example, a base price of 100 with a coefficient of 1.1
				// gives 110.
				if (EuroToCurrencyCoefficient.Equals(0.0))
				{
					return BasePrice;
				}
				return BasePrice * EuroToCurrencyCoefficient;
			}
		}
		/// <summary>
		/// Gets the base price of the result.
		/// </summary>
		/// <value>
		/// The base price.
		/// </value>
		public double BasePrice
		{
			get;
			internal set;
		}
		/// <summary>
		/// Gets a value indicating whether this instance is price.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is price; otherwise, <c>false</c>.
		/// </value>
		public bool IsPrice
		{
			get
			{
				// IsPrice is false for a zero or negative base price, whatever coefficient is set.
				return BasePrice > 0.0;
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// This call overwrites CurrencyCultureInfo as a side effect. When no rate is set, the
			// default culture replaces any culture the caller set, because the price is still in
			// euros.
			if (EuroToCurrencyCoefficient.Equals(0.0) || CurrencyCultureInfo == null)
			{
				CurrencyCultureInfo = EldaRiaConstants.RheFileCultureInfo;
			}
			// The price is rounded to RoundingDecimals decimals, and the currency symbol follows
			// the number after a space.
			return string.Format("{0} {1}", Math.Round(Price, EldaRiaConstants.RoundingDecimals), CurrencyCultureInfo.NumberFormat.CurrencySymbol);
		}
	}
}
