/*
 * Prices and weighs the rotary wheel of a result using the current license's wheel price and
 * weight tables, then lets the bearing and purge sector steps add to the same report buffer.
 * GetWheelPropertyName turns surface type, width and wave height into the column name read from
 * each table row. GetWheelData first looks for a price row at exactly the configured diameter.
 * Without one, it takes the rows bracketing that diameter and interpolates price, transport and
 * weight between them. A17 wave heights read the A18 column and are then scaled by speed-factor
 * corrections, and the nested lookup classes hold the wheel and rows that the row predicates
 * compare against.
 */
using System;
using System.Linq;


using Annotations;
using Reporting;
using SpeedFactorTables;

using SOLDELIN.Abstracts;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using SOLDELIN.Abstracts.Test;

namespace SOLDELIN.Help.License
{
	internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
	{
		#region Methods

		/// <summary>
		/// Create property name from wheel type. 
		/// </summary>
		/// <param name="wheelSurfaceType">Wheel surface type.</param>
		/// <param name="wheelWidthType">Wheel width type.</param>
		/// <param name="wheelWaveHeightType">Wheel wave height type.</param>
		/// <returns>Property name of the wheel in license data.</returns>
		private string GetWheelPropertyName(DorviRixWheelSurfaceType wheelSurfaceType, DorviRixWheelWidth wheelWidthType, DorviRixWheelWaveHeight wheelWaveHeightType)
		{
			// The first placeholder takes the wave height digits and the second takes the width
			// source text. Both are appended after the two-letter surface code.
			const string format = "_{0}_{1}";

			var s_type = string.Empty;
			// NONE yields an empty name, so no column is built. Any enum value outside the listed
			// cases throws.
			switch (wheelSurfaceType)
			{
				case DorviRixWheelSurfaceType.NONE:
					return string.Empty;
				case DorviRixWheelSurfaceType.SORPTION:
					s_type = "SR";
					break;
				case DorviRixWheelSurfaceType.HYGIENIC:
					s_type = "HY";
					break;
				case DorviRixWheelSurfaceType.EPOXY:
					s_type = "GE";
					break;
				case DorviRixWheelSurfaceType.CONDENSATION:
					s_type = "AL";
					break;
				case DorviRixWheelSurfaceType.ENTHALPY:
					s_type = "ET";
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			if (string.IsNullOrEmpty(s_type))
				return string.Empty;

			// The width's metadata attribute, not the enum value itself, is what
			// GetWheelSourceData turns into the last part of the name.
			var wheelWidth = wheelWidthType.GetAttribute<MetadataAttribute>();
			// A17 has no column of its own. It reads the A18 column, and GetWheelData applies the
			// A17 corrections to the values read.
			var wheelWaveHeight = wheelWaveHeightType == DorviRixWheelWaveHeight.A17 ? DorviRixWheelWaveHeight.A18 : wheelWaveHeightType;
			// Removing every letter A from the enum name leaves the height digits, so A18 becomes
			// 18 and a SORPTION wheel yields SR_18_ followed by the width text.
			var waveHeight = wheelWaveHeight.ToString().Replace("A", "");
			s_type = string.Concat(s_type, string.Format(format, waveHeight, GetWheelSourceData(wheelWidth)));
			return s_type;
		}

		/// <summary>
		/// Get wheel data from license for given properties in regenerated and result.
		/// </summary>
		/// <param name="r">Result data</param>
		/// <returns>Result data</returns>
		private ReportBuffer GetWheelData(IDorviRixMResultData r)
		{
			var wheelLookup = new WheelLookup();
			var wheelComponentDataItem = new ReportBuffer();
			wheelComponentDataItem.SetKind(ComponentKind.LicenseCellRange.Wheel);

			var input = r.InputConfiguration;
			// The wheel must be stored in the lookup before the price search, because the search
			// predicate reads WheelConfiguration.
			wheelLookup.WheelConfiguration = input.Wheel;
			var wheel = wheelLookup.WheelConfiguration;
			// Takes the first row whose diameter equals the configured one exactly; later
			// duplicates are ignored. A null result sends control to the interpolation branch.
			wheelLookup.ReferencePrice = ((XmlRotaryWheelPriceData)GetWheelData2(CurrentLicense)).DataItems.FirstOrDefault(wheelLookup.MatchesConfiguredPrice);
			// The same column name is read from the price and weight rows in both branches.
			var propertyName = GetWheelPropertyName(wheel.WheelSurfaceType, GetWheelWidthType(wheel), wheel.WheelWaveHeight);

			if (wheelLookup.ReferencePrice != null)
			{
				wheelComponentDataItem.AddItem(wheelLookup.ReferencePrice);
				var price = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(wheelLookup.ReferencePrice, propertyName);
				// A non-positive price is an error only under a custom license; otherwise the
				// value is added as read.
				if (IsCustomLicenseLoaded && price <= 0)
				{
					SetLicenseFlag(wheelComponentDataItem, true);
					var message = string.Format("Can't find price for [{0}->{1} mm] wheel! Check the license and try again!", wheel.WheelSurfaceType, wheel.WheelDiameter);
					SetLicenseText(wheelComponentDataItem, message);
					return wheelComponentDataItem;
				}

				// The correction is applied after the zero check, on the value read from the A18
				// column.
				if (wheel.WheelWaveHeight == DorviRixWheelWaveHeight.A17)
					price = GetPriceV17Correction(price, wheel.WheelDiameter);

				// The price is added to whatever the buffer already holds rather than replacing
				// it.
				wheelComponentDataItem.SetPrice(wheelComponentDataItem.GetPrice() + price);
				// Transport and packing are only charged for wheel-only orders, meaning no casing
				// or a casing of type WithoutCasing.
				if (!input.IsCasing || input.Casing.CasingType == DorviRixCasingType.WithoutCasing)
					wheelComponentDataItem.SetPrice(wheelComponentDataItem.GetPrice() + GetWheelOnlyTransportAndPackingPrice(wheelLookup.ReferencePrice));

				// A missing weight row adds no weight and raises no flag, and the method goes on
				// to the bearing and purge sector steps.
				var weightItem = ((XmlRotaryWheelWeightData)GetWheelWeightData(CurrentLicense)).DataItems.FirstOrDefault(wheelLookup.MatchesWeightByDiameter);
				if (weightItem != null)
				{
					var weight = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(weightItem, propertyName);
					// This check runs whatever license is loaded. It marks the data missing directly instead
					// of setting the license flag, so the price already summed is kept.
					if (weight <= 0)
					{
						wheelComponentDataItem.SetDataMissing(true);
						var message = string.Format("Can't find weight value for [{0}->{1} mm] wheel! Check data!", wheel.WheelSurfaceType, wheel.WheelDiameter);
						SetLicenseText(wheelComponentDataItem, message);
						return wheelComponentDataItem;
					}

					if (wheel.WheelWaveHeight == DorviRixWheelWaveHeight.A17)
						weight = GetWeightV17Correction(weight, wheel.WheelDiameter);

					// The weight is summed into the weight field of the report buffer.
					wheelComponentDataItem.SetWeight(wheelComponentDataItem.GetWeight() + weight);
				}
			}
			else
			{
				var upperWheelLookup = new UpperWheelLookup();
				// The upper wheel lookup only carries the upper bracketing row here. A null lower row
				// means the diameter is outside the table range.
				wheelLookup.ReferencePrice = GetWheelDtoRange(wheel.WheelDiameter, out upperWheelLookup.ReferencePrice);
				// Without a lower row there is no price at all, so the buffer is flagged and
				// returned before the bearing and purge sector steps.
				if (wheelLookup.ReferencePrice == null)
				{
					SetLicenseFlag(wheelComponentDataItem, true);
					var message = string.Format("Can't find price for diameter {0} mm", wheel.WheelDiameter);
					SetLicenseText(wheelComponentDataItem, message);
					return wheelComponentDataItem;
				}

				// Both bracketing rows go into the buffer, the lower row first.
				wheelComponentDataItem.AddItem(wheelLookup.ReferencePrice);
				wheelComponentDataItem.AddItem(upperWheelLookup.ReferencePrice);
				var lowerPrice = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(wheelLookup.ReferencePrice, propertyName);
				var upperPrice = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(upperWheelLookup.ReferencePrice, propertyName);
				// The bounds are the two row diameters and the point is the configured diameter.
				// The same bounds are used for transport and weight below.
				var price = GetInterpolatedValue(wheelLookup.ReferencePrice.WheelDiameter, upperWheelLookup.ReferencePrice.WheelDiameter, lowerPrice, upperPrice, wheel.WheelDiameter);
				if (IsCustomLicenseLoaded && price <= 0)
				{
					SetLicenseFlag(wheelComponentDataItem, true);
					var message = string.Format("Can't find price for [{0}->{1} mm] wheel! Check the license and try again!", wheel.WheelSurfaceType, wheel.WheelDiameter);
					SetLicenseText(wheelComponentDataItem, message);
					return wheelComponentDataItem;
				}

				// As in the exact branch, the A17 correction scales the interpolated value, not
				// the row values.
				if (wheel.WheelWaveHeight == DorviRixWheelWaveHeight.A17)
					price = GetPriceV17Correction(price, wheel.WheelDiameter);

				wheelComponentDataItem.SetPrice(wheelComponentDataItem.GetPrice() + price);
				if (!input.IsCasing || input.Casing.CasingType == DorviRixCasingType.WithoutCasing)
				{
					// Transport is interpolated between the two rows' transport prices and gets no
					// A17 correction.
					var transportPrice = GetInterpolatedValue(wheelLookup.ReferencePrice.WheelDiameter, upperWheelLookup.ReferencePrice.WheelDiameter, GetWheelOnlyTransportAndPackingPrice(wheelLookup.ReferencePrice), GetWheelOnlyTransportAndPackingPrice(upperWheelLookup.ReferencePrice), wheel.WheelDiameter);
					wheelComponentDataItem.SetPrice(wheelComponentDataItem.GetPrice() + transportPrice);
				}

				var weightItems = ((XmlRotaryWheelWeightData)GetWheelWeightData(CurrentLicense)).DataItems;
				// Weight rows are matched to the diameters of the chosen price rows, so the weight
				// table needs rows at those same diameters.
				var lowerWeightItem = weightItems.FirstOrDefault(wheelLookup.MatchesReferenceDiameter);
				var upperWeightItem = weightItems.FirstOrDefault(upperWheelLookup.MatchesWeightByDiameter);
				// Unlike the exact branch, a missing weight row here flags the license and
				// returns, which skips the bearing and purge sector steps.
				if (lowerWeightItem == null || upperWeightItem == null)
				{
					SetLicenseFlag(wheelComponentDataItem, true);
					var message = string.Format("Can't find weight value for [{0}->{1} mm] wheel! Check data!", wheel.WheelSurfaceType, wheel.WheelDiameter);
					SetLicenseText(wheelComponentDataItem, message);
					return wheelComponentDataItem;
				}

				var lowerWeight = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(lowerWeightItem, propertyName);
				var upperWeight = MappingHelpers.PropertyExtensions.GetNestedValueAs<double>(upperWeightItem, propertyName);
				// No non-positive check is made on the interpolated weight.
				var weight = GetInterpolatedValue(lowerWeightItem.WheelDiameter, upperWeightItem.WheelDiameter, lowerWeight, upperWeight, wheel.WheelDiameter);
				if (wheel.WheelWaveHeight == DorviRixWheelWaveHeight.A17)
					weight = GetWeightV17Correction(weight, wheel.WheelDiameter);

				wheelComponentDataItem.SetWeight(wheelComponentDataItem.GetWeight() + weight);
			}

			// Reached only when no early return happened. Both steps receive the exact row or,
			// when interpolating, the lower row.
			AddBearing(r, wheelLookup.ReferencePrice, wheelComponentDataItem);
			AddPurgeSector(r, wheelLookup.ReferencePrice, wheelComponentDataItem);

			return wheelComponentDataItem;
		}

		/// <summary>
		/// Adds the narrow speed-factor share of the price, rounded to two decimals, and narrows
		/// the sum to float. For example, a price of 1000 with a factor of 0.05 gives 1000 + 50 =
		/// 1050.
		/// </summary>
		private float GetPriceV17Correction(double price, double wheelDiameter)
		{
			var bearingCorrection = SpeedCorrectionTable.GetNarrowFactor(wheelDiameter);
			var roundedBearingCorrection = Math.Round(price * bearingCorrection, 2);
			return (float)(price + roundedBearingCorrection);
		}

		/// <summary>
		/// Same shape as the price correction, but the factor comes from the wide band for the diameter.
		/// </summary>
		private float GetWeightV17Correction(double weight, double wheelDiameter)
		{
			var bearingCorrection = GetWideSpeedFactor(wheelDiameter);
			// The added share is rounded to two decimals before the sum, so a weight of 80 with a
			// factor of 0.125 gives 80 + 10 = 90.
			var roundedBearingCorrection = Math.Round(weight * bearingCorrection, 2);
			return (float)(weight + roundedBearingCorrection);
		}

		#endregion Methods

		#region Selection Helpers

		/// <summary>
		/// Holds the configured wheel and the lower reference price row of GetWheelData for its
		/// row predicates. Diameters are compared with exact double equality.
		/// </summary>
		private sealed class WheelLookup
		{
			public IEldaRiaInputWheelConfiguration WheelConfiguration;
			public XmlRotaryWheelPriceDataItem ReferencePrice;

			/// <summary>
			/// Used only for the exact-diameter price search, and needs WheelConfiguration to be
			/// set first.
			/// </summary>
			internal bool MatchesConfiguredPrice(XmlRotaryWheelPriceDataItem x)
			{
				return x.WheelDiameter == WheelConfiguration.WheelDiameter;
			}

			internal bool MatchesWeightByDiameter(XmlRotaryWheelWeightDataItem x)
			{
				return x.WheelDiameter == WheelConfiguration.WheelDiameter;
			}

			/// <summary>
			/// Needs ReferencePrice to be set. GetWheelData uses this predicate only in the
			/// interpolation branch, after the lower row has been found.
			/// </summary>
			internal bool MatchesReferenceDiameter(XmlRotaryWheelWeightDataItem x)
			{
				return x.WheelDiameter == ReferencePrice.WheelDiameter;
			}
		}

		/// <summary>
		/// Holds the upper bracketing price row of GetWheelData for its weight row predicate.
		/// </summary>
		private sealed class UpperWheelLookup
		{
			/// <summary>
			/// Filled through the out argument of GetWheelDtoRange.
			/// </summary>
			public XmlRotaryWheelPriceDataItem ReferencePrice;

			internal bool MatchesWeightByDiameter(XmlRotaryWheelWeightDataItem x)
			{
				return x.WheelDiameter == ReferencePrice.WheelDiameter;
			}
		}

		#endregion
	}
}
