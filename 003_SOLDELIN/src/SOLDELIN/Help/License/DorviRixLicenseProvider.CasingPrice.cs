/*
 * Prices and weighs the casing line of a price report from the current licence's casing table.
 * GetCasingData first looks for an exact table row. Failing that, it brackets the casing area
 * between two rows of the same flange width and interpolates. As a last resort, it computes the
 * weight, prices it per kilogram, and uses the nearest row for the extras. The chosen rows then
 * feed the insulation, paint, drain tray and double seal surcharges, which all add onto the same
 * ReportBuffer. Extra weight from enclosing panels, reinforcement and depth correction is priced
 * at the per-kilogram rate left by whichever path ran.
 */
using System;
using System.Linq;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using Reporting;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, Abstracts.Test.IDorviRixLicenceProviderUnitTests
    {
        #region File path
        private LicenseFileUpdatedEventHandler licenseFileUpdated;
        private string licenseFilePath;
        #endregion

        FENLANIX.Component.PhysicalQuantities.Abstract.IPhysicalQuantitiesProvider _physicalQuantitiesProvider;
        /// <summary>
        /// The active licence data, stored as object and cast back to XmlRotaryLicenseData by
        /// CurrentLicense, which substitutes the default licence while this is null.
        /// </summary>
        object _currentLicense;
        object _defaultLicense;
        internal const string LicenseType = "RHELICENSE";
        internal const int CurrentParserVersion = 5;
        /// <summary>
        /// Steel density, used with the default sheet thickness below to turn a panel area in
        /// square metres into kilograms.
        /// </summary>
        private const double SteelDensityKgPerM3 = 7850d;
        private const double DefaultSheetThicknessM = 0.0015;
        private const double DefaultCasingPricePerKg = 0d;
        XmlRotaryWheelPriceDataItem[] _availableWheelDiameterRange;

        #region Private methods

        /// <summary>
        /// Maps the casing material to the matching price column of a table row; WithoutCasing or
        /// any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private double GetCasingPriceByCasingType(XmlRotaryCasingDataItem casingDataItem, DorviRixCasingType casingType)
        {
            switch (casingType)
            {
                case DorviRixCasingType.GalvanizedSteel:
                    return casingDataItem.GalvanizedSteelPrice;
                case DorviRixCasingType.StainlessSteel:
                    return casingDataItem.StainlessSteelPrice;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same material switch as the price lookup but returning the weight column, so price and
        /// weight of one line come from the same material.
        /// </summary>
        private double GetCasingWeightByCasingType(XmlRotaryCasingDataItem casingDataItem, DorviRixCasingType casingType)
        {
            switch (casingType)
            {
                case DorviRixCasingType.GalvanizedSteel:
                    return casingDataItem.GalvanizedSteelWeight;
                case DorviRixCasingType.StainlessSteel:
                    return casingDataItem.StainlessSteelWeight;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the row just below the casing area and, through the out parameter, the first row
        /// at or above it. With kept areas 1.0, 1.5 and 2.0 and a target of 1.2, the loop stops at
        /// 1.5, so secondary is the 1.5 row and the 1.0 row is returned. If the first kept row
        /// already covers the target, both results are that same row; if no row reaches the target,
        /// both are null.
        /// </summary>
        private XmlRotaryCasingDataItem GetCasingDtoRange(
            double casingArea
            ,double flangeWidth
            ,out XmlRotaryCasingDataItem secondaryCasingPriceDtoItem
        )
        {
            // Only rows whose flange width equals flangeWidth exactly are kept. The bracketing
            // loop relies on DataItems being in ascending CasingArea order.
            var casingDataList = CurrentLicense.CasingData.DataItems
                .Where(new CasingAreaFilter { TargetFlangeWidth = flangeWidth }.MatchesCasingArea)
                .ToArray();

            for (int i = 0; i < casingDataList.Length; i++)
            {
                var wcdi = casingDataList[i];
                if (wcdi.CasingArea >= casingArea)
                {
                    secondaryCasingPriceDtoItem = wcdi;
                    if (i - 1 >= 0)
                    {
                        return casingDataList[i - 1];
                    }

                    return wcdi;
                }
            }

            secondaryCasingPriceDtoItem = null;
            return null;
        }


        /// <summary>
        /// Builds the casing line for a result, or returns null when the input has no casing or the
        /// casing type is WithoutCasing. Each pricing path sets pricePerKg, and the end of the
        /// method reuses it for the extra weight, so a new path must set it too.
        /// </summary>
        private ReportBuffer GetCasingData(
            IDorviRixMResultData r)
        {
            if (!GetIsCasing(GetInputConfiguration(r)))
                return null;

            if (r.InputConfiguration.Casing.CasingType == DorviRixCasingType.WithoutCasing)
                return null;

            ReportBuffer casingComponentDataItem = new ReportBuffer();
            casingComponentDataItem.SetKind(ComponentKind.LicenseCellRange.Casing);

            IDorviRixResultCasingConfiguration resultCasing = r.ResultConfiguration.Casing;
            double additionalWeight = 0d;
            double pricePerKg = 0d;

            // Exact match first: the first table row accepted by the context's flange width test
            // supplies price and weight directly.
            XmlRotaryCasingDataItem mainCasingPriceDto = CurrentLicense.CasingData.DataItems.FirstOrDefault(new CasingCalculationContext { ResultCasingConfiguration = resultCasing }.MatchesFlangeWidth);
            XmlRotaryCasingDataItem secondaryCasingPriceDto = null;
            bool isNonStandardCasing = false;

            if (mainCasingPriceDto != null)
            {
                SetWheelDataItem(casingComponentDataItem, mainCasingPriceDto);

                SetTotalPrice(casingComponentDataItem, GetTotalPrice(casingComponentDataItem) + GetCasingPriceByCasingType(mainCasingPriceDto, resultCasing.CasingType));
                SetTotalWeight(casingComponentDataItem, GetTotalWeight(casingComponentDataItem) + GetCasingWeightByCasingType(mainCasingPriceDto, resultCasing.CasingType));

                // The rate is the accumulated price over the accumulated weight after adding that
                // single row.
                pricePerKg = GetTotalPrice(casingComponentDataItem) / casingComponentDataItem.GetWeight();
            }
            else
            {
                // No exact row: the area is bracketed among rows whose flange width equals the
                // wheel-casing difference, and GetCasingDtoRange yields either both rows or
                // neither.
                mainCasingPriceDto = GetCasingDtoRange(
                    resultCasing.CasingArea
                    , resultCasing.WheelCasingDifference
                    , out secondaryCasingPriceDto
                );

                if (mainCasingPriceDto != null && secondaryCasingPriceDto != null)
                {
                    SetWheelDataItem(casingComponentDataItem, mainCasingPriceDto);
                    SetWheelDataItem(casingComponentDataItem, secondaryCasingPriceDto);

                    // Price and weight are interpolated separately on casing area, and the rate is
                    // their ratio; for example 100 at area 1.0 and 140 at 2.0 give 110 at area
                    // 1.25.
                    var interpolatedCasingPrice = GetInterpolatedValue(
                        mainCasingPriceDto.CasingArea,
                        secondaryCasingPriceDto.CasingArea,
                        GetCasingPriceByCasingType(mainCasingPriceDto, resultCasing.CasingType),
                        GetCasingPriceByCasingType(secondaryCasingPriceDto, resultCasing.CasingType),
                        resultCasing.CasingArea);

                    casingComponentDataItem.SetPrice(GetTotalPrice(casingComponentDataItem) + interpolatedCasingPrice);

                    var interpolatedCasingWeight = GetInterpolatedValue(
                        mainCasingPriceDto.CasingArea,
                        secondaryCasingPriceDto.CasingArea,
                        GetCasingWeightByCasingType(mainCasingPriceDto, resultCasing.CasingType),
                        GetCasingWeightByCasingType(secondaryCasingPriceDto, resultCasing.CasingType),
                        resultCasing.CasingArea
                    );

                    SetTotalWeight(casingComponentDataItem, casingComponentDataItem.GetWeight() + interpolatedCasingWeight);

                    pricePerKg = interpolatedCasingPrice / interpolatedCasingWeight;
                }
                else
                {
                    // With neither an exact nor a bracketing row, the casing is non-standard and
                    // its weight is computed from casing, wheel and motor drive data.
                    isNonStandardCasing = true;

                    double nonStandardCasingWeight = CalculateNonStandardCasingWeight(
                        resultCasing,
                        GetWheelDiameter(r.ResultConfiguration.Wheel),
                        GetWheelSurfaceType(r.ResultConfiguration.Wheel),
                        GetMotorDriveType(GetMotorDriveConfiguration(GetInputConfiguration(r))));

                    SetTotalWeight(casingComponentDataItem, nonStandardCasingWeight);

                    // When no per-kilogram price is found, the line price is set to zero while the
                    // computed weight stays.
                    if (TryGetSquareCasingPricePerKg(
                            resultCasing.ShortSide,
                            resultCasing.LongSide,
                            resultCasing,
                            GetWheelSurfaceType(r.ResultConfiguration.Wheel),
                            ((IEldaRiaInputMotorDriveConfiguration) GetMotorDriveConfiguration(GetInputConfiguration(r))).MotorDriveType,
                            out pricePerKg))
                    {
                        SetTotalPrice(casingComponentDataItem, GetTotalPrice(casingComponentDataItem) + nonStandardCasingWeight * pricePerKg);
                    }
                    else
                    {
                        casingComponentDataItem.SetPrice(0d);
                    }

                    // The nearest row by area and flange width stands in as main row so the
                    // insulation and surcharge steps below still have data; secondary stays null
                    // on this path.
                    mainCasingPriceDto = GetNearestCasingDataItem(resultCasing.CasingArea, resultCasing.WheelCasingDifference);
                }
            }

            // A zero weight only adds a note; the line is still returned and priced.
            if (GetTotalWeight(casingComponentDataItem) == 0d)
            {
                casingComponentDataItem.AppendText(
                    "Can't find weight for this casing.");
            }

            // Every path above leaves a main row unless the casing table has no rows at all, so
            // the extras are skipped only in that case.
            XmlRotaryCasingDataItem casingDataItem = mainCasingPriceDto ?? secondaryCasingPriceDto;

            if (casingDataItem != null)
            {
                // Insulation receives both rows so it can interpolate on the bracketing path; if
                // it stops early with a licence message, the surcharges below still run.
                casingComponentDataItem =
                    AddInsulation(resultCasing, mainCasingPriceDto, secondaryCasingPriceDto, casingComponentDataItem);
                AddPaintedCasing(resultCasing, casingDataItem, casingComponentDataItem);
                AddStainlessSteelDrainTray(resultCasing, casingDataItem, casingComponentDataItem);
                AddDoubleSealCasing(resultCasing, casingDataItem, casingComponentDataItem);
            }

            if (resultCasing.WithEnclosingPanels)
            {
                additionalWeight += CalculateEnclosingPanelsWeight(resultCasing);
            }

            // Reinforcement weight is added only for wheel diameters above 850 and only on the
            // non-standard path, where the weight was computed rather than read from the table.
            if (GetWheelDiameter(r.ResultConfiguration.Wheel) > 850D && isNonStandardCasing)
            {
                additionalWeight += CalculateReinforcementWeight(resultCasing, GetWheelDiameter(r.ResultConfiguration.Wheel));
            }

            // Any casing length other than 290 adds a depth correction weight.
            if (resultCasing.CasingLength != 290D)
            {
                additionalWeight += CalculateDepthCorrectionWeight(resultCasing
                    , r.ResultConfiguration.Wheel.WheelDiameter);
            }

            SetTotalWeight(casingComponentDataItem, GetTotalWeight(casingComponentDataItem) + additionalWeight);

            // The extra weight is priced at the rate from the chosen path; 12 kg extra at 8.5 per
            // kg raises the price by 102.
            if (additionalWeight > 0)
            {
                SetTotalPrice(casingComponentDataItem, casingComponentDataItem.GetPrice() + additionalWeight * pricePerKg);
            }

            return casingComponentDataItem;
        }

        /// <summary>
        /// Adds insulation price and weight to the casing line when the casing asks for insulation,
        /// returning the buffer it was given; null arguments or no insulation leave it unchanged.
        /// </summary>
        private ReportBuffer AddInsulation(
            IDorviRixResultCasingConfiguration resultConfigurationCasing,
            XmlRotaryCasingDataItem mainCasingPriceDtoItem,
            XmlRotaryCasingDataItem secondaryCasingPriceDtoItem,
            ReportBuffer casingComponentDataItem)
        {
            if (resultConfigurationCasing is null || mainCasingPriceDtoItem is null || casingComponentDataItem is null)
                return casingComponentDataItem;

            if (!resultConfigurationCasing.WithInsulation)
                return casingComponentDataItem;

            // With two bracketing rows, insulation price and weight are interpolated on casing
            // area like the casing itself.
            if (secondaryCasingPriceDtoItem is not null)
            {
                double mainInsulationPrice = mainCasingPriceDtoItem.InsulationPrice;
                double secondaryInsulationPrice = secondaryCasingPriceDtoItem.InsulationPrice;
                double interpolatedInsulationPrice = GetInterpolatedValue(mainCasingPriceDtoItem.CasingArea,
                    secondaryCasingPriceDtoItem.CasingArea, mainInsulationPrice, secondaryInsulationPrice,
                    resultConfigurationCasing.CasingArea);

                double mainInsulationWeight = mainCasingPriceDtoItem.InsulationWeight;
                double secondaryInsulationWeight = secondaryCasingPriceDtoItem.InsulationWeight;
                double interpolatedInsulationWeight = GetInterpolatedValue(mainCasingPriceDtoItem.CasingArea,
                    secondaryCasingPriceDtoItem.CasingArea, mainInsulationWeight, secondaryInsulationWeight,
                    resultConfigurationCasing.CasingArea);

                // With a custom licence a non-positive value counts as missing: the buffer gets
                // the licence flag and a message and the method stops. The price check comes
                // before the price is added, but the weight check comes after, so a missing weight
                // leaves the insulation price already in the total.
                if (IsCustomLicenseLoaded && interpolatedInsulationPrice <= 0)
                {
                    SetLicenseFlag(casingComponentDataItem, true);
                    SetLicenseText(casingComponentDataItem,
                        GetCasingDataNotFoundMessage(resultConfigurationCasing, "price", "casing insulation"));
                    return casingComponentDataItem;
                }

                SetTotalPrice(casingComponentDataItem, GetTotalPrice(casingComponentDataItem) + interpolatedInsulationPrice);

                if (IsCustomLicenseLoaded && interpolatedInsulationWeight <= 0)
                {
                    SetLicenseFlag(casingComponentDataItem, true);
                    SetLicenseText(casingComponentDataItem,
                        GetCasingDataNotFoundMessage(resultConfigurationCasing, "weight", "casing insulation"));
                    return casingComponentDataItem;
                }

                SetTotalWeight(casingComponentDataItem, GetTotalWeight(casingComponentDataItem) + interpolatedInsulationWeight);
                return casingComponentDataItem;
            }

            // On the single-row path both values are checked before either is added, so a failure
            // adds nothing.
            if (IsCustomLicenseLoaded)
            {
                if (mainCasingPriceDtoItem.InsulationPrice <= 0)
                {
                    // On the single-row path, the line flags its missing data directly rather than
                    // setting the license flag.
                    casingComponentDataItem.SetDataMissing(true);
                    SetLicenseText(casingComponentDataItem,
                        GetCasingDataNotFoundMessage(resultConfigurationCasing, "price", "casing insulation"));
                    return casingComponentDataItem;
                }

                if (mainCasingPriceDtoItem.InsulationWeight <= 0)
                {
                    casingComponentDataItem.SetDataMissing(true);
                    SetLicenseText(casingComponentDataItem,
                        GetCasingDataNotFoundMessage(resultConfigurationCasing, "weight", "casing insulation"));
                    return casingComponentDataItem;
                }
            }

            // Without a custom licence no check is made and the row's values are added as they
            // are, even when zero.
            SetTotalPrice(casingComponentDataItem, GetTotalPrice(casingComponentDataItem) + mainCasingPriceDtoItem.InsulationPrice);

            double casingInsulationWeight = mainCasingPriceDtoItem.InsulationWeight;
            SetTotalWeight(casingComponentDataItem, GetTotalWeight(casingComponentDataItem) +
                                   casingInsulationWeight);

            return casingComponentDataItem;
        }

        /// <summary>
        /// Puts the long side first; "price", "casing insulation", 1200 and 800 give "Can't find
        /// the price for casing insulation 1200x800mm".
        /// </summary>
        private string GetCasingDataNotFoundMessage(IDorviRixResultCasingConfiguration resultConfigurationCasing, string dataEntity,
            string componentName)
        {
            return string.Format("Can't find the {0} for {1} {2}x{3}mm", dataEntity, componentName, resultConfigurationCasing.LongSide,
                resultConfigurationCasing.ShortSide);
        }

        /// <summary>
        /// Adds the row's paint price when the painted flag is set; weight is left unchanged.
        /// </summary>
        private void AddPaintedCasing(IEldaRiaInputCasingConfiguration icc, XmlRotaryCasingDataItem cdi, ReportBuffer p)
        {
            if (GetPaintedCasingFlag(icc))
            {
                SetTotalPrice(p, GetTotalPrice(p) + cdi.PaintPrice);
            }
        }

        /// <summary>
        /// Adds the drain tray price taken from the row when its flag is set; weight is left
        /// unchanged.
        /// </summary>
        private void AddStainlessSteelDrainTray(IEldaRiaInputCasingConfiguration icc,
            XmlRotaryCasingDataItem cdi, ReportBuffer p)
        {
            if (GetStainlessSteelDrainTrayFlag(icc))
            {
                SetTotalPrice(p, GetTotalPrice(p) + GetStainlessSteelDrainTrayPrice(cdi));
            }
        }

        /// <summary>
        /// Adds the row's double sealing price when the flag is set, working on the buffer's price
        /// directly.
        /// </summary>
        private void AddDoubleSealCasing(IEldaRiaInputCasingConfiguration icc, XmlRotaryCasingDataItem cdi, ReportBuffer p)
        {
            if (GetDoubleSealFlag(icc))
            {
                p.SetPrice(p.GetPrice() + cdi.DoubleSealingPrice);
            }
        }

        #endregion
    }
}
