/*
 * Reads a license, either from an encrypted file or from a resource text used when nothing is
 * loaded, and turns it into an XmlLicenseData object. It then prices a heat exchanger calculation
 * result from the tables in that object. A load runs in a fixed order: _decrypt checks the outer
 * root and decrypts and decompresses the payload, _parse maps the inner XML onto XmlLicenseData by
 * reflection and checks section versions, and the result is stored in _cd before ValidateData
 * checks its start and expiry. Any read of LicenseData while _cd is null loads the resource first,
 * so pricing always has tables to read. Pricing asks four builders (exchanger blocks, bypass, new
 * dampers, return-air damper), each adding prices to a primary value and weights to a secondary
 * value and flagging rows it cannot find.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Calculations;
using ContentBuilding;
using CounterflowMessages;
using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using SOLDELIN.Entities.Attributes.Xml;
using NORLELIN.Entities.EventArgs;
using NORLELIN.Entities.Exceptions;
using NORLELIN.Entities.Internal;
using NORLELIN.Entities.Xml;
using NORLELIN.Enums;
using NORLELIN.Helper.Extend;
using NORLELIN.Properties;
using ExtendedExceptions;
using Lookup;
using Pricing;
using Encryption;

namespace NORLELIN.Helper
{
    /// <summary>
    /// Holds one license at a time in _cd, with the path it came from. IsLoaded needs both, while
    /// IsInitialized needs only the data, so data loaded from the resource or a reader counts as
    /// initialized but not loaded.
    /// </summary>
    internal class LicenseProvider : ICounterflowLicenceProvider
    {
        #region Fields and Types For License Validation

        /// <summary>
        /// Path of the file the current data came from. _load sets it to null after loading from a
        /// reader, which makes IsLoaded false.
        /// </summary>
        private string _path;
        /// <summary>
        /// Parsed license data. It is null until a load stores something or after Remove, and the
        /// LicenseData getter refills it from the resource.
        /// </summary>
        private XmlLicenseData _cd;
        /// <summary>
        /// Registry that turns message codes into operation messages for the validation and parsing
        /// steps. _readFile builds its own instance instead.
        /// </summary>
        private readonly CounterflowMessageRegistry _mp;
        /// <summary>
        /// Must equal the license type read from the file's root element, or _decrypt rejects the
        /// file with CEC_MESSAGE_CODE_10.
        /// </summary>
        internal const string LicenseType = "CECLICENSE";
        /// <summary>
        /// Only the major part of the root's parser version is compared with this. A root without a
        /// parser version skips the check.
        /// </summary>
        internal const int CurrentParserVersion = 5;

        #endregion

        #region Fields And Properties

        public string Path
        {
            get { return _path; }
            private set { _path = value; }
        }

        public bool
            IsLoaded
        {
            get { return !string.IsNullOrEmpty(Path) && _cd != null; }
        }

        /// <summary>
        /// Passed as the format argument of the messages for unreadable or wrong-type files.
        /// </summary>
        public string LicenseFileExtension { get { return "*.cecl"; } }

        internal bool IsInitialized { get { return _cd != null; } }

        /// <summary>
        /// Reading this with nothing stored triggers a resource load. That load may raise
        /// OnLicenseFileUpdated itself, and any message it produces is dropped here.
        /// </summary>
        internal XmlLicenseData LicenseData
        {
            get
            {
                if (!IsInitialized) InitializeDefaultLicense();
                return _cd;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised after a load whose data passes ValidateData, and after Remove. The args carry an
        /// empty string and a NordeVexLicenseInfo wrapping the data held at that moment.
        /// </summary>
        public event LicenseFileUpdatedEventHandler OnLicenseFileUpdated;
        #endregion


        #region Constructor

        public LicenseProvider()
        {
            _mp = new CounterflowMessageRegistry();
        }
        #endregion

        #region Methods
        private void InvokePriceFileUpdated(LicenseFileUpdatedEventArgs args)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a call on null.
            var method = OnLicenseFileUpdated;
            if (method != null)
            {
                method(this, args);
            }
        }

        /// <summary>
        /// Returns null when _load returns null, which happens when the text cannot be decrypted or
        /// parsed into an object. For a missing or unreadable file it wraps the data held before
        /// (null if none), with the error in message.
        /// </summary>
        public NordeVexLicenseInfo Load(string path, out NordeVexOperationMessage message)
        {
            var lic = _load(path, out message);
            return lic != null ? new NordeVexLicenseInfo(lic) : null;
        }

        /// <summary>
        /// Loading from a reader also sets Path to null. Data loaded this way never makes IsLoaded
        /// true, so expiry is reported with CEC_ERROR_CODE_12 rather than CEC_MESSAGE_CODE_9.
        /// </summary>
        public NordeVexLicenseInfo Load(StringReader data, out NordeVexOperationMessage message)
        {
            var lic = _load(data, out message);
            return lic != null ? new NordeVexLicenseInfo(lic) : null;
        }

        /// <summary>
        /// message is always empty. The data comes from LicenseData, so a call with nothing stored
        /// loads the resource first.
        /// </summary>
        public NordeVexLicenseInfo Get(out NordeVexOperationMessage message)
        {
            message = NordeVexOperationMessage.CreateEmpty();
            return new NordeVexLicenseInfo(LicenseData);
        }

        public CounterflowPriceInfo GetLicenceData(NordeVexResultData result,
                                                            out NordeVexOperationMessage message)
        {
            return _getData(result, out message);
        }

        /// <summary>
        /// Does nothing unless a file-based license is held.
        /// </summary>
        public void Remove()
        {
            if (!IsLoaded) return;
            Path = null;
            _cd = null;
            // Reading LicenseData here finds _cd null and reloads the resource, so the event
            // reports the resource data. That reload can raise its own event first, in which case
            // subscribers are notified twice.
            InvokePriceFileUpdated(new LicenseFileUpdatedEventArgs(string.Empty,
                                                                   new NordeVexLicenseInfo(LicenseData)));
        }

        /// <summary>
        /// Messages from this load are dropped. Because _load stores before validating, resource
        /// data that fails validation still ends up in _cd.
        /// </summary>
        private void InitializeDefaultLicense()
        {
            NordeVexOperationMessage message;
            _load(new StringReader(Properties.Resources.LocalizedText10()), out message);
        }

        /// <summary>
        /// Builds the bypass price line with at most one item. With no bypass configuration it
        /// returns a builder holding only its result kind.
        /// </summary>
        private ContentBuilder _getBypassData(NordeVexResultData result)
        {
            var bc = result.ResultBypassConfiguration;
            ContentBuilder data = new ContentBuilder();
            data.SetResult(CalculationResult.Bypass);
            if (bc == null)
            {
                return data;
            }
            // The table is chosen by the model's prefix. A prefix not in this map and a section
            // missing from the license (null through ?.) both leave items null and are reported
            // the same way.
            var typeToDataItemDic = new Dictionary<string, IBypassData[]>
                                    {
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW,
                                            LicenseData.PcfBypassData?.DataItems
                                        },
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW_K,
                                            LicenseData.PcfKBypassData?.DataItems
                                        },
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW_I,
                                            LicenseData.PcfIBypassData?.DataItems
                                        }
                                    };

            IBypassData[] items;
            typeToDataItemDic.TryGetValue(result.Model.Prefix, out items);
            if (items == null)
            {
                data.SetIsPriceMissing(true);
                data.Append(string.Format(
                    LocalizedStrings.GetString(7178),
                    result.Model.FullName, bc.Width.Value));
                return data;
            }
            // A row matches when its model name is equal and its bypass width is at most 5 below
            // the configured width; the first match in file order wins. For example, with rows 500
            // then 700, width 500 takes the 500 row (500 - 500 = 0) and width 650 takes the 700
            // row (650 - 700 = -50).
            var item = items.FirstOrDefault(el => el.ExchangerModel.Equals(result.Model.Name) &&
                                                  bc.widthValue - el.BypassWidth <= 5);
            if (item == null)
            {
                data.SetIsPriceMissing(true);
                data.Append(string.Format(
                    LocalizedStrings.GetString(7178),
                    result.Model.FullName, bc.Width.Value));
                return data;
            }
            // The single row's price and weight are added to the builder's starting values.
            data.AddItem(item);
            data.SetPrimaryValue(data.GetPrimaryValue() + item.BypassPrice);
            data.SetSecondaryValue(data.GetSecondaryValue() + item.BypassWeight);
            return data;
        }

        /// <summary>
        /// Builds the supply dampers line, one item per damper block. It returns an empty builder
        /// for models that cannot take dampers, or when the bypass, the damper configuration or the
        /// damper table is absent.
        /// </summary>
        private ContentBuilder _getNewDampersData(NordeVexResultData result)
        {
            ContentBuilder data = new ContentBuilder();
            data.SetResult(CalculationResult.Dampers);
            if (!result.Model.CanBeEquippedDampers)
            {
                return data;
            }
            var bc = result.ResultBypassConfiguration;
            if (bc == null || bc.ResultDamperConfiguration == null || LicenseData.DamperNewData == null)
            {
                return data;
            }
            ICounterflowResultDampersConfiguration conf = bc.ResultDamperConfiguration;
            // Block widths come from GetDampersConfiguration, while the shaft position is read
            // from ResultDamperConfiguration held in conf.
            var blocks = bc.GetDampersConfiguration().GetBlockWidths();
            for (int i = 0; i < blocks.Length; i++)
            {
                double damperBlock = blocks[i];
                // Unlike the other lookups there is no tolerance of 5: the row's exchanger width
                // must be at least the block width. For example, block 610 skips a 600 row and
                // takes the first later row of 610 or more.
                var nd =
                    LicenseData.DamperNewData.DataItems.FirstOrDefault(
                        el => el.ModelName.Equals(result.Model.Name)
                              && damperBlock - el.ExchangerWidth <= 0);
                // A missing row zeroes both totals and stops the loop, so later blocks are not
                // priced. Items added for earlier blocks stay in the builder.
                if (nd == null)
                {
                    data.Append(string.Format(
                        LocalizedStrings.GetString(7300),
                        result.Model.FullName, damperBlock));
                    data.SetIsPriceMissing(true);
                    data.SetPrimaryValue(0);
                    data.SetSecondaryValue(0);
                    break;
                }
                data.AddItem(nd);
                // Each row has four prices. Shaft position MB selects the motor bracket prices and
                // any other position the round/rect shaft prices; bypass position C selects the
                // center variant of either.
                bool isMb = conf.DamperShaftPosition == DamperShaftPosition.MB;
                if (bc.Position.Equals(BypassPosition.C))
                {
                    data.SetPrimaryValue(data.GetPrimaryValue() +
                                         (isMb ? nd.MotorBracketCenterPrice : nd.RoundRectShaftCenterPrice));
                }
                else
                {
                    data.SetPrimaryValue(data.GetPrimaryValue() +
                                         (isMb ? nd.MotorBracketPrice : nd.RoundRectShaftPrice));
                }
                // Weight is added once per block, whatever the position or shaft.
                data.SetSecondaryValue(data.GetSecondaryValue() + nd.DamperWeight);
            }
            return data;
        }

        /// <summary>
        /// Builds the return-air damper line with at most one item. It has the same preconditions
        /// as _getNewDampersData, plus the damper configuration must include a return-air damper;
        /// otherwise price and weight stay 0.
        /// </summary>
        private ContentBuilder _getReturnAirDampersData(NordeVexResultData result)
        {
            var model = result.Model;
            var bc = result.ResultBypassConfiguration;
            var conf = result.ResultBypassConfiguration?.ResultDamperConfiguration;
            double price = 0;
            double weight = 0;
            ContentBuilder data = new ContentBuilder();
            data.SetResult(CalculationResult.ReturnAirDamper);
            if (bc == null || conf == null || model.CanBeEquippedDampers == false || LicenseData.ReturnAirDamperData == null)
            {
                return data;
            }
            // The price choice here depends on the shaft type RECT_12_12_60, not on the shaft
            // position used for the supply dampers.
            var isRect1212 = conf.DamperShaft.Equals(DamperShaft.RECT_12_12_60);
            if (conf.IncludeReturnAirDamper)
            {
                // Uses the same width rule as the bypass: the row's bypass width is at most 5
                // below the configured width, and the first match in file order wins.
                var rad =
                    LicenseData.ReturnAirDamperData.DataItems.FirstOrDefault(
                        el => el.ModelName.Equals(model.Name)
                              && bc.widthValue - el.BypassWidth <= 5);
                if (rad != null)
                {
                    data.AddItem(rad);
                    price += isRect1212 ? rad.MotorBracketPrice : rad.RoundRectShaftPrice;
                    weight += rad.Weight;
                }
                else
                {
                    data.SetIsPriceMissing(true);
                    price = 0;
                    weight = 0;
                    data.Append(string.Format(
                        LocalizedStrings.GetString(7434),
                        model.FullName, bc.Width.Value));
                }
            }
            // Totals are set, not added, so a missing row leaves both at 0.
            data.SetPrimaryValue(price);
            data.SetSecondaryValue(weight);
            return data;
        }

        /// <summary>
        /// Builds the exchanger line with one item per block width in HeatExchangerDimensions.
        /// Prices accumulate in the primary value and weights in the secondary value across all
        /// blocks.
        /// </summary>
        private ContentBuilder _getExchangerData(NordeVexResultData result)
        {
            var model = result.Model;
            ContentBuilder data = new ContentBuilder();
            data.SetResult(CalculationResult.Exchanger);
            var blockWidths = result.HeatExchangerDimensions.blockWidthValues;
            var typeToDataItemDic = new Dictionary<string, IExchangerModelPrices[]>
                                    {
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW,
                                            LicenseData.PcfData?.DataItems
                                        },
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW_K,
                                            LicenseData.PcfKData?.DataItems
                                        },
                                        {
                                            NordeVexHeatExchangerType.COUNTERFLOW_I,
                                            LicenseData.PcfIData?.DataItems
                                        }
                                    };
            IExchangerModelPrices[] items;
            typeToDataItemDic.TryGetValue(result.Model.Prefix, out items);
            // No table for the prefix flags a missing price and returns before any block is
            // processed.
            if (items == null)
            {
                data.SetIsPriceMissing(true);
                data.Append(LocalizedStrings.GetString(7572) +
                            result.Model.FullName +
                            LocalizedStrings.GetString(7628));
                return data;
            }
            // Each block matches the first row for the model whose width is at least the block
            // width minus 5. For example, block 600 takes a 595 row but not a 590 row.
            foreach (double blockWidth in blockWidths)
            {
                var modelPlateData =
                    items.FirstOrDefault(
                        el => el.ModelName.Equals(model.Name) && blockWidth - el.Width <= 5);
                // A block with no row throws. _getData catches this and returns a price info with
                // no data lines, so blocks already priced are dropped too.
                if (modelPlateData == null)
                    throw new CounterflowGenericException(
                        string.Format(LocalizedStrings.GetString(7652),
                                      blockWidth));
                data.AddItem(modelPlateData);
                // Plate distance PD_3 selects the 3 mm price and weight columns for this block.
                bool isPD3mm = result.PlatesDistance.Equals(PlatesDistance.PD_3);
                switch (result.MaterialType)
                {
                    case MaterialType.PLAIN_ALUMINIUM:
                        var paPrice = isPD3mm
                            ? modelPlateData.PlainAluminium3MmPrice
                            : modelPlateData.PlainAluminiumPrice;
                        // A zero price counts as missing: the flag and message are set, but 0 is
                        // still added, so the total covers only the other blocks.
                        if (paPrice.Equals(0))
                        {
                            data.SetIsPriceMissing(true);
                            data.Append(string.Format(
                                LocalizedStrings.GetString(7766),
                                result.PlatesDistanceValue, blockWidth));
                        }
                        data.SetPrimaryValue(data.GetPrimaryValue() + paPrice);
                        break;
                    case MaterialType.GOLD_EPOXY:
                        var gePrice = isPD3mm
                                          ? modelPlateData.GoldEpoxy3MmPrice
                                          : modelPlateData.GoldEpoxyPrice;
                        if (gePrice.Equals(0))
                        {
                            data.SetIsPriceMissing(true);
                            data.Append(string.Format(
                                LocalizedStrings.GetString(7920),
                                result.PlatesDistanceValue, blockWidth));
                        }
                        data.SetPrimaryValue(data.GetPrimaryValue() + gePrice);
                        break;
                    // Any other material throws ArgumentOutOfRangeException, which _getData does
                    // not catch.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                // The block weight chosen here is also the base for the treatment and sealing
                // surcharges below.
                var blockWeight = isPD3mm ? modelPlateData.Weight3mm : modelPlateData.Weight;
                data.SetSecondaryValue(data.GetSecondaryValue() + blockWeight);
                // Antibacterial treatment adds its price plus 0.5 % of the block weight. For
                // example, a 40 kg block gains 0.2.
                if (result.IncludeAntibacterialTreatment)
                {
                    var antibacterialPrice = modelPlateData.AntibacterialPrice;
                    if (antibacterialPrice.Equals(0))
                    {
                        data.SetIsPriceMissing(true);
                        data.Append(string.Format(
                            LocalizedStrings.GetString(8076),
                            blockWidth));
                    }
                    data.SetPrimaryValue(data.GetPrimaryValue() + antibacterialPrice);
                    data.SetSecondaryValue(data.GetSecondaryValue() + blockWeight * 0.005);
                }
                // The strip handle adds price only, with no weight and no zero-price check.
                if (result.IncludePlasticStripHandle)
                {
                    data.SetPrimaryValue(data.GetPrimaryValue() + modelPlateData.PlasticStripHandlePrice);
                }
                // Inner sealing adds its price plus 3 % of the block weight; a 40 kg block gains
                // 1.2. A zero price is flagged like the others.
                if (result.IncludeInnerSealing)
                {
                    var innerSealingPrice = modelPlateData.InnerSealingPrice;
                    if (innerSealingPrice.Equals(0))
                    {
                        data.SetIsPriceMissing(true);
                        data.Append(string.Format(
                            LocalizedStrings.GetString(8210), blockWidth));
                    }
                    data.SetPrimaryValue(data.GetPrimaryValue() + innerSealingPrice);
                    data.SetSecondaryValue(data.GetSecondaryValue() + blockWeight * 0.03);
                }
            }
            return data;
        }

        /// <summary>
        /// Returns null for a null result. The data lines are built and listed in a fixed order:
        /// exchanger, bypass, dampers, return air.
        /// </summary>
        private CounterflowPriceInfo _getData(NordeVexResultData result,
                                                       out NordeVexOperationMessage message)
        {
            message = NordeVexOperationMessage.CreateEmpty();
            if (result == null) return null;
            if (!IsInitialized) InitializeDefaultLicense();

            try
            {
                var exchangerData = _getExchangerData(result);
                var bypassData = _getBypassData(result);
                var dampersData = _getNewDampersData(result);
                var returnAirData = _getReturnAirDampersData(result);
                List<ContentBuilder> resultData = new List<ContentBuilder>
                                                                 {
                                                                     exchangerData,
                                                                     bypassData,
                                                                     dampersData,
                                                                     returnAirData
                                                                 };
                return new CounterflowPriceInfo(result.Width, result.Model.Name, resultData);
            }
            catch (CounterflowGenericException)
            {
                // Only this exception type, thrown when an exchanger block has no row, becomes a
                // price info without data lines. The message stays empty, so callers see no error
                // text.
                message = NordeVexOperationMessage.CreateEmpty();
                return new CounterflowPriceInfo(result.Width, result.Model.Name);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads from the file at path. The reader argument is null, so a failed file read never
        /// falls back to a reader.
        /// </summary>
        private XmlLicenseData _load(string path, out NordeVexOperationMessage message)
        {
            return _load(null, out message, path);
        }

        /// <summary>
        /// Skips reading, decrypting and parsing. The given object goes straight to storing and
        /// validation, and Path is left unchanged.
        /// </summary>
        private XmlLicenseData _load(XmlLicenseData xmlObj, out NordeVexOperationMessage message)
        {
            return _load(null, out message, null, xmlObj);
        }

        /// <summary>
        /// Shared loading path. A passed object takes precedence over a path, and a path over the
        /// reader.
        /// </summary>
        private XmlLicenseData _load(TextReader data, out NordeVexOperationMessage message, string path = null,
                                     XmlLicenseData xmlObj = null)
        {
            message = null;
            XmlLicenseData obj = xmlObj;
            XmlTextReader reader = null;
            if (obj == null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    // A missing or unreadable file leaves all state unchanged and returns the data
                    // held before, possibly null.
                    var fileRes = _readFile(path, out message);
                    if (fileRes != null)
                    {
                        StringReader sr = new StringReader(fileRes);
                        reader = new XmlTextReader(sr) { XmlResolver = null };
                    }
                    else
                    {
                        return _cd;
                    }
                }
                // Reached with the file's reader when a path was read, otherwise it wraps the
                // caller's reader.
                reader = reader ?? new XmlTextReader(data) { XmlResolver = null };
                // _decrypt closes this reader in its finally block. A null result returns before
                // Path or _cd is touched.
                var decrypted = _decrypt(reader, out message);
                if (decrypted == null) return null;
                obj = _parse(new StringReader(decrypted), out message);
                // Set even when path is null, which clears a previous file path after a load from
                // a reader.
                Path = path;
            }
            // message is null only when an object was passed in; otherwise it holds _parse's
            // message. An error or exception message leaves _cd as it was.
            if (message == null || (!message.IsError && !message.IsException))
            {
                // Stored before validation, so data that is expired or not yet started is kept.
                // The exception is an expired file license, where ValidateData calls Remove and
                // _cd ends up holding the resource data.
                _cd = obj;
                // The event is raised only when validation produces no message.
                if (ValidateData(obj, out message))
                {
                    InvokePriceFileUpdated(new LicenseFileUpdatedEventArgs(string.Empty,
                                                                           new NordeVexLicenseInfo(_cd)));
                }
            }
            if (reader != null)
            {
                reader.Close();
            }
            // Returns whatever _cd holds after validation, which can differ from obj.
            return _cd;
        }

        /// <summary>
        /// Reads the whole file into one string. ReadLine drops line breaks, so lines are joined
        /// with nothing between them.
        /// </summary>
        private string _readFile(string path, out NordeVexOperationMessage message)
        {
            FileStream fs = null;
            StreamReader sr = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                if (!File.Exists(path))
                {
                    // A missing file gives CEC_MESSAGE_CODE_4 with the path as its argument. Other
                    // I/O errors are wrapped into a message built from the exception.
                    message = new CounterflowMessageRegistry().GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_4,
                                                                                  new object[] { path });
                    return null;
                }
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                sr = new StreamReader(fs);
                while (!sr.EndOfStream)
                {
                    sb.Append(sr.ReadLine());
                }
            }
            catch (Exception ex)
            {
                message = new NordeVexOperationMessage(ex);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }

            message = null;
            return sb.ToString();
        }

        /// <summary>
        /// Returns true only when no message is produced. The checks depend on IsLoaded, i.e. on
        /// whether this load set Path, and later checks overwrite earlier ones, so expiry wins over
        /// not-yet-started.
        /// </summary>
        private bool ValidateData(XmlLicenseData data, out NordeVexOperationMessage message)
        {
            message = null;
            if (data == null)
            {
                message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_5, new object[] { LicenseFileExtension });
                return false;
            }
            // A license that has not started is reported only for file loads; from a reader it
            // passes without a message.
            if (IsLoaded && data.PcfData.IsNotBegin)
            {
                message = _mp.GetOrCreateMessage(MessageCode.CEC_ERROR_CODE_21, new object[0]);
            }
            // An expired file license gives CEC_MESSAGE_CODE_9, while an expired license from a
            // reader gives CEC_ERROR_CODE_12.
            if (IsLoaded && data.PcfData.IsExpired)
            {
                message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_9, new object[0]);
            }
            if (!IsLoaded && data.PcfData.IsExpired)
            {
                message = _mp.GetOrCreateMessage(MessageCode.CEC_ERROR_CODE_12, new object[0]);
            }
            if (data.PcfData.IsExpired)
            {
                // Remove does nothing unless IsLoaded, so only expired file licenses are cleared
                // and replaced by the resource data.
                Remove();
            }
            return message == null;
        }

        /// <summary>
        /// Maps the decrypted XML onto a new XmlLicenseData in three levels. Root children become
        /// sections chosen by their XmlDataContractAttribute name, a header child fills a section's
        /// own fields, and the remaining children become array items. Both fields and items are
        /// matched by XmlPropertyDataContract names.
        /// </summary>
        private XmlLicenseData _parse(TextReader reader, out NordeVexOperationMessage message)
        {
            try
            {
                XDocument doc = XDocument.Load(new XmlTextReader(reader) { XmlResolver = null });
                XmlLicenseData lc = new XmlLicenseData();
                Type type = lc.GetType();
                var attrs = type.GetCustomAttributes(typeof(XmlProtocolDataContractAttribute), false);
                // XmlLicenseData must carry XmlProtocolDataContractAttribute and the document must
                // have a root, otherwise the result is CEC_MESSAGE_CODE_5.
                if (attrs.Length.Equals(0) || doc.Root == null)
                {
                    message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_5, new object[] { LicenseFileExtension });
                    return null;
                }
                Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
                // Each property whose type this assembly can create and that carries
                // XmlDataContractAttribute is keyed by that attribute's Name. Two sections with
                // the same name make Add throw ArgumentException, which the catch below does not
                // handle.
                foreach (var prop in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var obj = Assembly.GetExecutingAssembly().CreateInstance(prop.PropertyType.FullName);
                    if (obj != null)
                    {
                        var objType = obj.GetType();
                        var customAttrs = objType.GetCustomAttributes(typeof(XmlDataContractAttribute), false);
                        if (!customAttrs.Length.Equals(0))
                        {
                            var customAttr =
                                customAttrs.Cast<XmlDataContractAttribute>().FirstOrDefault();
                            if (customAttr != null) dic.Add(customAttr.Name, prop);
                        }
                    }
                }
                // Root children are matched by local name. Unknown elements are skipped, and a
                // section absent from the file leaves its property unset.
                foreach (var xElement in doc.Root.Elements())
                {
                    PropertyInfo prop;
                    dic.TryGetValue(xElement.Name.LocalName, out prop);
                    if (prop != null)
                    {
                        dynamic obj = Assembly.GetExecutingAssembly().CreateInstance(prop.PropertyType.FullName);
                        if (!Equals(obj, null))
                        {
                            // The fresh section object is assigned before it is filled, so it is
                            // set even when nothing inside it is read.
                            prop.SetValue(lc, obj, null);
                            Type objType = obj.GetType();
                            if (objType != null)
                            {
                                Dictionary<string, PropertyInfo> ncProps =
                                    new Dictionary<string, PropertyInfo>();
                                var propsArr =
                                    objType.GetProperties(BindingFlags.Instance | BindingFlags.Public |
                                                          BindingFlags.NonPublic);
                                // Field names come from XmlPropertyDataContract on the section's
                                // public and non-public properties. One property may carry several
                                // names, and a name used twice makes Add throw.
                                foreach (var xC in propsArr)
                                {
                                    var propDcAttrs =
                                        xC.GetCustomAttributes(typeof(XmlPropertyDataContract), false)
                                          .Cast<XmlPropertyDataContract>()
                                          .ToArray();
                                    if (!propDcAttrs.Length.Equals(0))
                                    {
                                        foreach (var propDc in propDcAttrs)
                                        {
                                            ncProps.Add(propDc.Name, xC);
                                        }
                                    }
                                }
                                // Only public properties are searched, and the first with exactly
                                // one XmlPropertyCollectionDataContractAttribute is used. Its type
                                // must be an array, because its element type is taken.
                                var collectionProp =
                                    objType.GetProperties().FirstOrDefault(
                                        el =>
                                        el.GetCustomAttributes(
                                            typeof(XmlPropertyCollectionDataContractAttribute),
                                            false).Length.Equals(1));

                                // Without a collection property the section's child elements are
                                // not read at all, so its own fields also stay at their defaults.
                                if (collectionProp != null)
                                {
                                    Type propArrType = collectionProp.PropertyType.GetElementType();
                                    Type typeList = typeof(List<>);
                                    Type typeConstruct = typeList.MakeGenericType(propArrType);
                                    var list = (IList) Activator.CreateInstance(typeConstruct);

                                    foreach (var xEl in xElement.Elements())
                                    {
                                        // A child whose name equals resource string 8396 holds the
                                        // section's own fields. Every other child becomes one
                                        // array item.
                                        if (xEl.Name.LocalName.Equals(LocalizedStrings.GetString(8396)))
                                        {
                                            foreach (var xC in xEl.Elements())
                                            {
                                                if (ncProps.ContainsKey(xC.Name.LocalName))
                                                {
                                                    PropertyInfo pi = ncProps[xC.Name.LocalName];
                                                    if (pi != null && pi.CanWrite)
                                                    {
                                                        // Unknown names and read-only properties are
                                                        // skipped, and values are converted by
                                                        // ConvertToEntity.
                                                        pi.SetValue(obj, ConvertToEntity(xC.Value, pi.PropertyType), null);
                                                    }
                                                }
                                            }
                                            continue;
                                        }

                                        // Item types are created from this assembly by full name,
                                        // and a child whose item cannot be created is skipped.
                                        // Item field names are taken from public properties only.
                                        var objItem = Assembly.GetExecutingAssembly().CreateInstance(propArrType.FullName);
                                        if (objItem != null)
                                        {
                                            Dictionary<string, PropertyInfo>ptItems = new Dictionary<string, PropertyInfo>();
                                            var itemPropsArr = objItem.GetType().GetProperties();
                                            foreach (var xC in itemPropsArr)
                                            {
                                                var propDcAttrs =
                                                    xC.GetCustomAttributes(typeof(XmlPropertyDataContract), false)
                                                      .Cast<XmlPropertyDataContract>()
                                                      .ToArray();
                                                if (!propDcAttrs.Length.Equals(0))
                                                {
                                                    foreach (var propDc in propDcAttrs)
                                                    {
                                                        ptItems.Add(propDc.Name, xC);
                                                    }
                                                }
                                            }
                                            foreach (var xC in xEl.Elements())
                                            {
                                                if (ptItems.ContainsKey(xC.Name.LocalName))
                                                {
                                                    PropertyInfo pi = ptItems[xC.Name.LocalName];
                                                    if (pi != null && pi.CanWrite)
                                                    {
                                                        pi.SetValue(objItem, ConvertToEntity(xC.Value, pi.PropertyType), null);

                                                    }
                                                }
                                            }
                                            list.Add(objItem);
                                        }
                                    }

                                    // The list is turned into a typed array, because the property
                                    // expects T[] rather than List<T>.
                                    object[] arr = ListExtension.ConvertToArrayRuntime(list, propArrType);
                                    collectionProp.SetValue(obj, arr, null);
                                }
                            }
                        }
                    }
                }

                // Its return value is ignored; a version mismatch surfaces only as the exception
                // it throws.
                _validateProtocolVersion(lc);
                message = new NordeVexOperationMessage();
                return lc;
            }
            catch (NordeVexBaseException ex)
            {
                // Only NordeVexBaseException is turned into a message, using its code. Other
                // exceptions, such as a FormatException from ConvertToEntity, leave this method.
                message = _mp.GetOrCreateMessage(ex.Code, new object[0]);
                return null;
            }
            finally
            {
                // Closes the reader passed in, so callers must not reuse it.
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// For each section, compares the major and minor version in its XmlDataContractAttribute
        /// with the version carried by the loaded section. Sections that were not loaded are
        /// skipped.
        /// </summary>
        private bool _validateProtocolVersion(XmlLicenseData data)
        {
            if (data == null) return false;
            Type type = data.GetType();
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var property in properties)
            {
                if (property.PropertyType.FullName != null)
                {
                    var obj = Assembly.GetExecutingAssembly().CreateInstance(property.PropertyType.FullName);
                    if (obj != null)
                    {
                        Type objType = obj.GetType();
                        var customAttrs =
                            objType.GetCustomAttributes(typeof(XmlDataContractAttribute), false)
                                   .Cast<XmlDataContractAttribute>()
                                   .ToArray();
                        if (!customAttrs.Length.Equals(0))
                        {
                            var validateAttr = customAttrs.FirstOrDefault();
                            if (validateAttr != null)
                            {
                                var xmlObj = property.GetValue(data, null) as XmlBaseObject;
                                if (xmlObj != null)
                                {
                                    var vers = new Version(validateAttr.Version);
                                    var major = vers.Major;
                                    var minor = vers.Minor;
                                    var libMajor = xmlObj.Version.Major;
                                    var libMinor = xmlObj.Version.Minor;
                                    if (!major.Equals(libMajor) || !minor.Equals(libMinor))
                                    {
                                        // Attribute 2.1 with file 2.3 gives CEC_ERROR_CODE_14, and
                                        // attribute 2.3 with file 2.1 gives CEC_ERROR_CODE_16.
                                        // Build and revision parts are ignored.
                                        if (major < libMajor || minor < libMinor)
                                        {
                                            throw new NordeVexWrongLicenseFileVersionException(
                                                MessageCode.CEC_ERROR_CODE_14);
                                        }
                                        throw
                                            new NordeVexWrongLicenseFileVersionException(
                                                MessageCode.CEC_ERROR_CODE_16);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Converts an XML text value to the property's type using invariant culture. A null value
        /// or type gives null.
        /// </summary>
        private object ConvertToEntity(object value, Type conversionType)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (value == null || conversionType == null || conversionType.FullName == null) return null;
            var typeFullName = conversionType.FullName;
            bool isDateTime = typeFullName.Equals(typeof(DateTime).FullName);
            bool isDouble = typeFullName.Equals(typeof(double).FullName);
            if (isDateTime)
            {
                // DateTime values must match the format from resource string 8420 exactly; a
                // mismatch throws FormatException.
                var res = DateTime.ParseExact((string) value, LocalizedStrings.GetString(8420), culture);
                return res;
            }
            if (isDouble)
            {
                // Commas become dots, so "1,5" reads as 1.5. A value that still fails to parse
                // gives 0 instead of an error.
                string val = value.ToString().Replace(',', '.');
                double res;
                double.TryParse(val, NumberStyles.Any, culture, out res);
                return res;
            }
            // Other types go through Convert.ChangeType, which throws for text it cannot convert,
            // for example "abc" into int.
            var obj = Convert.ChangeType(value, conversionType);
            return obj;
        }

        /// <summary>
        /// Checks the outer document's root and returns the inner XML text, or null with a message.
        /// </summary>
        private string _decrypt(XmlReader reader, out NordeVexOperationMessage message)
        {
            try
            {
                XDocument doc = XDocument.Load(reader);
                if (doc.Root == null)
                {
                    message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_5, new object[] { LicenseFileExtension });
                    return null;
                }
                var rootObj = new XmlRootObject(doc);
                if (rootObj.ParserVersion != null)
                {
                    // The parser major version must be exactly 5, whether the file's version is
                    // older or newer.
                    if (!rootObj.ParserVersion.Major.Equals(CurrentParserVersion))
                    {
                        message = _mp.GetOrCreateMessage(MessageCode.CEC_ERROR_CODE_14, new object[0]);
                        return null;
                    }
                }
                if (!rootObj.LicenseType.Equals(LicenseType))
                {
                    message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_10, new object[] { LicenseFileExtension });
                    return null;
                }
                if (!rootObj.IsDataValid)
                {
                    message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_5, new object[] { LicenseFileExtension });
                    return null;
                }
                // The key source is KeyTemplate formatted with KeyChainB as {0} and KeyChainA as
                // {1}. Its MD5 hash string is the key passed to TransformBytes.
                var keySrc = string.Format(rootObj.KeyTemplate, rootObj.KeyChainB, rootObj.KeyChainA);
                string keyValue = StringEncryptor.ComputeMd5Hash(keySrc);
                var dataDecrypted = StringEncryptor.TransformBytes(rootObj.EncryptedData, keyValue);
                MemoryStream stream = new MemoryStream();
                using (MemoryStream input = new MemoryStream(dataDecrypted))
                {
                    using (GZipStream reader2 = new GZipStream(input, CompressionMode.Decompress, true))
                    {
                        // The decrypted bytes are GZip data; CopyTo decompresses them into the
                        // output stream.
                        reader2.CopyTo(stream);
                    }
                    // Rewinding the output stream lets StreamReader read from the start.
                    stream.Position = 0L;
                }
                StreamReader streamReader = new StreamReader(stream);
                string str = streamReader.ReadToEnd();
                message = new NordeVexOperationMessage();
                return str;

            }
            catch (Exception)
            {
                // Any failure, from malformed XML to a wrong key or corrupt GZip data, is reported
                // the same way as an unreadable file.
                message = _mp.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_5, new object[] { LicenseFileExtension });
                return null;
            }
            finally
            {
                // Closes the caller's reader in every case.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        #endregion
    }
}
