/*
 * Loads and holds the licence data that prices are read from, and assembles a price item from the
 * wheel, casing and motor drive lines of a calculation result. A licence comes from a path, a
 * reader, an XML string or the embedded default. CurrentLicense falls back to that default
 * whenever nothing else is set, and a custom licence counts as loaded only while Path is
 * non-blank. GetLicenseData builds the three lines, zeroes and reports those lacking licence data
 * when a custom licence is active, and adds the sales margin. Subscribers to OnLicenseFileUpdated
 * are told when the licence is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.EventArgs;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using Internal.Calculation.Exceptions;
using Pricing;
using Reporting;
using RotaryHeatExchange.Messages;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        private XmlRotaryCasingDataItem GetNearestCasingDataItem(double casingArea, double flangeWidth)
        {
            // Picks the item with the smallest distance: the absolute area difference plus 1000
            // times the absolute flange width difference; ties keep source order, and an empty
            // list gives null.
            return CurrentLicense.CasingData.DataItems.OrderBy(new CasingDistanceCalculator { TargetCasingArea = casingArea, TargetFlangeWidthValue = flangeWidth }.ComputeCasingDistance).FirstOrDefault();
        }
        
        /// <summary>
        /// Parses the embedded default licence text on first read and keeps the result for later
        /// reads.
        /// </summary>
        internal XmlRotaryLicenseData DefaultLicense
        {
            get
            {
                if (_defaultLicense == null)
                {
                    _defaultLicense = this.LoadLicense(new StringReader(Resources.Resources.License_Data_Default), out _, null, null);
                }

                return (XmlRotaryLicenseData)_defaultLicense;
            }
        }

        /// <summary>
        /// Setting null restores the default licence, and a read before any set also yields the
        /// default.
        /// </summary>
        internal XmlRotaryLicenseData CurrentLicense
        {
            get
            {
                _currentLicense ??= DefaultLicense;
                return (XmlRotaryLicenseData)_currentLicense;
            }
            set
            {
                if (value != null)
                {
                    _currentLicense = value;
                }
                else
                {
                    _currentLicense = DefaultLicense;
                }
            }
        }
        
        public DorviRixLicenseProvider(IPhysicalQuantitiesProvider physicalQuantitiesProvider)
        {
            _physicalQuantitiesProvider = physicalQuantitiesProvider;
        }

        /// <summary>
        /// Handlers are added and removed without a lock: each loop reads the current delegate,
        /// builds the combined one, and retries while CompareExchange finds that another thread
        /// changed the field in between.
        /// </summary>
        public event LicenseFileUpdatedEventHandler OnLicenseFileUpdated
        {
            add
            {
                LicenseFileUpdatedEventHandler tempHandler;
                LicenseFileUpdatedEventHandler newHandler;
                do
                {
                    tempHandler = licenseFileUpdated;
                    newHandler = tempHandler + value;

                } while (tempHandler != Interlocked.CompareExchange(ref licenseFileUpdated, newHandler, tempHandler));
            }

            remove
            {
                LicenseFileUpdatedEventHandler tempHandler;
                LicenseFileUpdatedEventHandler newHandler;
                do
                {
                    tempHandler = licenseFileUpdated;
                    newHandler = tempHandler - value;

                } while (tempHandler != Interlocked.CompareExchange(ref licenseFileUpdated, newHandler, tempHandler));
            }
        }

        private void InvokePriceFileUpdated(LicenseFileUpdatedEventArgs args)
        {
            // Copying to a local first means a handler removed on another thread after the null
            // check cannot turn the call into a null invocation.
            var handler = licenseFileUpdated;

            handler?.Invoke(this, args);
        }

        public string Path { get => licenseFilePath; private set => licenseFilePath = value; }
        
        /// <summary>
        /// True only while Path holds a non-blank value; Remove clears Path, so after it the
        /// default licence is not reported as custom.
        /// </summary>
        public bool IsCustomLicenseLoaded => !string.IsNullOrWhiteSpace(Path) ? CurrentLicense != null : false;

        public string LicenseFileExtension => ".receri";

        public double[] GetAvailableWheelDiameter()
        {
            return CurrentLicense.WheelData.DataItems.Select(x => x.WheelDiameter).ToArray();
        }

        /// <summary>
        /// Each Load variant wraps a parsed licence in a DorviRixLicenseInfo and returns null when
        /// parsing yields nothing.
        /// </summary>
        public DorviRixLicenseInfo Load(string path, out DorviRixOperationMessage message)
        {
            var data = _load(path, out message);

            if (data !=null)
            {
                return new DorviRixLicenseInfo(data);
            }
            else
            {
                return null;
            }
        }

        public DorviRixLicenseInfo Load(StringReader data, out DorviRixOperationMessage message)
        {
            var lic = LoadLicense(data, out message, null, null);

            if (lic != null)
            {
                return new DorviRixLicenseInfo(lic);
            }
            else
            {
                return null;
            }
        }

        public DorviRixLicenseInfo LoadXml(string data, out DorviRixOperationMessage message)
        {
            // Blank input is rejected with a null-argument message before any parsing.
            if (string.IsNullOrWhiteSpace(data))
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL, new[] { "LoadXml -> string data" });
                return null;
            }


            var license = LoadLicense(new StringReader(data), out message, null, null);

            if (license != null)
            {
                return new DorviRixLicenseInfo(license);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Validation only fills message; the current licence is returned whether it passes or not.
        /// </summary>
        public DorviRixLicenseInfo Get(out DorviRixOperationMessage message)
        {
            return new DorviRixLicenseInfo(GetValidatedLicense(out message));
        }

        public PriceItem GetLicenceData(IDorviRixMResultData result, out DorviRixOperationMessage message)
        {
            return GetLicenseData(result, out message);
        }

        /// <summary>
        /// Clearing Path first makes IsCustomLicenseLoaded false; the default is then restored and
        /// subscribers receive an empty path with its info.
        /// </summary>
        public void Remove()
        {
            Path = null;

            CurrentLicense = DefaultLicense;

            InvokePriceFileUpdated(new LicenseFileUpdatedEventArgs(string.Empty, new DorviRixLicenseInfo(CurrentLicense)));
        }

        private XmlRotaryLicenseData GetValidatedLicense(out DorviRixOperationMessage message)
        {
            ValidateLicense(CurrentLicense, out message);

            return CurrentLicense;
        }

        /// <summary>
        /// A null result gives null with an empty message; a calculation exception also ends in
        /// null with an empty message rather than a partial item.
        /// </summary>
        private PriceItem GetLicenseData(IDorviRixMResultData result, out DorviRixOperationMessage message)
        {
            message = new DorviRixOperationMessage();

            if (result == null)
            {
                return null;
            }

            try
            {
                // The order wheel, casing, motor drive is kept in the price item; a line may be
                // null, for instance casing when no casing is configured, and stays in the list.
                var lineItems = new List<ReportBuffer>()
                {
                    GetWheelData(result),
                    GetCasingData(result),
                    GetMotorDriveData(result)
                };

                StringBuilder sb = null;

                // Only a custom licence triggers the missing-data pass; with the default licence
                // every line keeps its values.
                if (IsCustomLicenseLoaded)
                {
                    foreach (var item in lineItems)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        // Items whose sheet content is non-empty are treated as lacking licence
                        // prices; they are listed in the warning and their total price and weight
                        // are zeroed.
                        if (((string)GetSheetContent(item)).Length == 0)
                        {
                            continue;
                        }

                        // The builder is created only for the first line that needs reporting, so
                        // a null builder below means nothing was missing.
                        sb ??= new StringBuilder(5000);

                        // Each entry reads "[range] -> [content]" followed by a carriage return
                        // and line feed.
                        sb.AppendFormat("[{0}] -> [{1}] \r\n", GetLicenseCellRange(item), GetSheetContent(item));

                        SetTotalPrice(item, 0);

                        item.SetWeight(0);
                    }
                }

                if (sb?.Length > 0)
                {
                    message = OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_LICENSE_DATA_NOT_FOUND);

                    message.GetArgumentList().Add(sb.ToString());
                }

                // The margin comes from the licence's sales margin table and the input wheel, not
                // from the line totals.
                var salesMargin = GetSalesMargin(result);

                return new PriceItem(GetWheelDiameter(GetWheelConfiguration(GetInputConfiguration(result))), (string)GetDescriptionCode(result), lineItems, salesMargin);
            }
            catch (InternalCalculationException)
            {
                message = new DorviRixOperationMessage();

                return null;
            }
        }



        /// <summary>
        /// The two _load overloads pass only a path or only a parsed object on to LoadLicense,
        /// leaving the other sources null.
        /// </summary>
        private XmlRotaryLicenseData _load(string path, out DorviRixOperationMessage message)
        {
            return LoadLicense(null, out message, path, null);
        }

        private XmlRotaryLicenseData _load(XmlRotaryLicenseData xmlObj, out DorviRixOperationMessage message)
        {
            return LoadLicense(null, out message, null, xmlObj);
        }

        /// <summary>
        /// 1500 mm gives 1.5 m, and 2,000,000 square millimetres give 2 square metres.
        /// </summary>
        private static double MmToM(double mm) { return mm / 1000; }
        private static double Mm2ToM2(double mm2) { return mm2 / 1000000; }
        private static double AreaMmToM2(double aMm, double bMm) => ConvertMmToM(aMm) * MmToM(bMm);

        private double GetSalesMargin(IDorviRixMResultData r)
        {
            // A licence without sales margin data gives a margin of zero.
            if (CurrentLicense.SalesMarginData == null)
            {
                return 0.0;
            }

            // The sales margin is read from the first entry whose diameter is at most 99 below the
            // configured wheel diameter; no such entry gives a null item passed on.
            var smDataItem =  ((XmlRotaryWheelSalesMarginDataItem[])GetWheelSalesMarginItems(CurrentLicense.SalesMarginData)).FirstOrDefault(new SalesMarginSearchState { WheelConfiguration = r.InputConfiguration.Wheel, WheelTolerance = 99 }.IsWithinWheelTolerance);

            return GetWheelDataItemValue(smDataItem, r.InputConfiguration.Wheel);
        }

        /// <summary>
        /// Linear interpolation between two points, rounded to three decimals and not clamped, so a
        /// value outside the two widths extrapolates. Equal end values return at once; widths 2.0
        /// and 4.0 with values 50 and 70 at 3.0 give 50 + 0.5 × 20 = 60.
        /// </summary>
        private double GetInterpolatedValue(double minWidth, double maxWidth, double minValue, double maxValue, double value)
        {
            var delta = maxWidth - minWidth;

            if (minValue == maxValue)
            {
                return minValue;
            }

            var vDelta = (value - minWidth) / delta;

            var vRange = maxValue - minValue;

            return Math.Round(minValue + (vDelta * vRange), 3);
        }

        /// <summary>
        /// Estimates enclosing panel weight as a sheet area times thickness and steel density. The
        /// height factor shrinks with taller casings: one third up to 1200, a quarter up to 1900, a
        /// fifth above that.
        /// </summary>
        private double CalculateEnclosingPanelsWeight(IEldaRiaInputCasingConfiguration casing)
        {
            var width = ConvertMmToM(casing.CasingWidth);
            var height = MmToM(GetCasingHeight(casing));
            var length = MmToM(casing.CasingLength);
            var widthPanelsArea = 2.0 * width * length;
            var heightPanelArea = height * length;

            double factor;

            if (GetCasingHeight(casing) <= 1200)
            {
                factor = 1.0/3.0;
            }
            else if (GetCasingHeight(casing) <= 1900)
            {
                factor = 1.0/4.0;
            }
            else
            {
                factor = 1.0/5.0;
            }

            // For a height of 1500 the factor is 0.25, so heightShare = round(0.75 × 1500) / 1000
            // = 1.125.
            var heightShare = Math.Round((1.0 - factor) * GetCasingHeight(casing)) / 1000;

            var heightSharePanelArea = heightShare * length;

            // The summed area is multiplied by 0.0015 × 7850, so each square metre of panel adds
            // 11.775 kg.
            return (widthPanelsArea + heightPanelArea + heightSharePanelArea + ((ConvertMmToM(GetCasingHeight(casing)) - heightShare + 0.05) * length)) * DefaultSheetThicknessM * SteelDensityKgPerM3;
        }
    }
}
