/*
 * Holds two settings for input prices: a CultureInfo for the currency and a coefficient converting
 * euros into that currency. Both are freely settable with no validation. On a new instance the
 * culture is null and the coefficient zero.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities.Public
{
	[ComVisible(true), Guid("0651591E-A8F8-4586-AB54-7CF1287734E1"), ComDefaultInterface(typeof(IDorviRixInputPriceConfiguration))]
	public class DorviRixInputPriceConfiguration : IDorviRixInputPriceConfiguration
	{
		private CultureInfo _currencyCultureInfo;
		private double _euroToCurrencyCoefficient;

		public System.Globalization.CultureInfo CurrencyCultureInfo
		{
			get
			{
				return this._currencyCultureInfo;
			}
			set
			{
				this._currencyCultureInfo = value;
			}
		}
		public double EuroToCurrencyCoefficient
		{
			get
			{
				return this._euroToCurrencyCoefficient;
			}
			set
			{
				this._euroToCurrencyCoefficient = value;
			}
		}
	}
}
