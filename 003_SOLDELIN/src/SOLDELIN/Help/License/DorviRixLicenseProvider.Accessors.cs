/*
 * Static accessors for the license provider. Most take a loosely typed object, cast it to one
 * concrete XML data item, input configuration interface or report buffer, and read or write a
 * single member, so the caller's object type is fixed at each call. Passing the wrong type throws
 * InvalidCastException. Passing null throws NullReferenceException when the member is read.
 * Casing, report, wheel price, XML root, motor drive and wheel helpers are grouped by region. The
 * nested selection classes hold target values in public fields that their match or distance
 * methods read, so those fields must be set before the methods are called.
 */
#region Namespace Imports
using System;
using System.Linq;
using System.Reflection;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Attributes.Xml;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using SOLDELIN.Help.Extend;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
#endregion
namespace SOLDELIN.Help.License
{
    #region Internal class definitions
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        #region Casing Accessors

        /// <summary>
        /// Casing getters mix two source types: prices and weights come from an
        /// XmlRotaryCasingDataItem, while flags and dimensions come from the input casing
        /// configuration. Each getter therefore needs the matching object.
        /// </summary>
        internal static double GetInsulationPrice(object b)
        {
            return ((XmlRotaryCasingDataItem)b).InsulationPrice;
        }

        internal static double GetInsulationWeight(object b)
        {
            return ((XmlRotaryCasingDataItem)b).InsulationWeight;
        }

        /// <summary>
        /// Casts to the IEldaRiaInputCasingConfiguration interface, so any implementation of it is
        /// accepted here.
        /// </summary>
        internal static bool GetPaintedCasingFlag(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).IsPaintedCasing;
        }

        internal static bool GetStainlessSteelDrainTrayFlag(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).WithStainlessSteelDrainTray;
        }

        internal static double GetStainlessSteelDrainTrayPrice(object b)
        {
            return ((XmlRotaryCasingDataItem)b).StainlessSteelDrainTrayPrice;
        }

        internal static bool GetDoubleSealFlag(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).WithDoubleSeal;
        }

        internal static double GetCasingHeight(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).CasingHeight;
        }

        internal static double GetCasingWidth(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).CasingWidth;
        }

        /// <summary>
        /// Forwards all three arguments unchanged to
        /// EldaRiaConstants.GetDefaultCasingMarginByShorterSide. No unit conversion happens here,
        /// so the caller supplies the shorter side in the unit that method expects.
        /// </summary>
        internal static double GetDefaultCasingMargin(double shorterSideMM, DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType)
        {
            return EldaRiaConstants.GetDefaultCasingMarginByShorterSide(shorterSideMM, wheelSurfaceType, motorDriveType);
        }

        /// <summary>
        /// Unlike the interface-based getters above, this casts to the concrete
        /// EldaRiaInputCasingConfiguration class. Any other implementation of the casing interface
        /// throws InvalidCastException here and in GetOrientation.
        /// </summary>
        internal static void SetArrangementType(object b, DorviRixArrangementType value)
        {
            ((EldaRiaInputCasingConfiguration)b).ArrangementType = value;
        }

        /// <summary>
        /// Also cast to the concrete class, so it accepts the same objects as SetArrangementType.
        /// </summary>
        internal static DorviRixArrangementOrientationType GetOrientation(object b)
        {
            return ((EldaRiaInputCasingConfiguration)b).Orientation;
        }

        internal static bool IsLargerPurge(object b)
        {
            return ((IEldaRiaInputCasingConfiguration)b).WithLargerPurge;
        }

        #endregion

        #region Report Accessors

        /// <summary>
        /// Report accessors all cast to Reporting.ReportBuffer. This one passes the bool straight
        /// to SetDataMissing, so true marks the buffer's data as missing.
        /// </summary>
        internal static void SetLicenseFlag(object b, bool c)
        {
            ((global::Reporting.ReportBuffer)b).SetDataMissing(c);
        }

        /// <summary>
        /// The second argument is cast to string before AppendText. Any other non-null type throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetLicenseText(object b, object c)
        {
            ((global::Reporting.ReportBuffer)b).AppendText((string)c);
        }

        /// <summary>
        /// The buffer text is returned typed as object, so callers cast it back to use it.
        /// </summary>
        internal static object GetSheetContent(object b)
        {
            return ((global::Reporting.ReportBuffer)b).GetText();
        }

        /// <summary>
        /// Returns the buffer's GetKind result, typed as ComponentKind.LicenseCellRange rather than
        /// object.
        /// </summary>
        internal static global::ComponentKind.LicenseCellRange GetLicenseCellRange(object b)
        {
            return ((global::Reporting.ReportBuffer)b).GetKind();
        }

        /// <summary>
        /// Writes the price that GetTotalPrice later reads back from the same buffer through
        /// GetPrice.
        /// </summary>
        internal static void SetTotalPrice(object b, double c)
        {
            ((global::Reporting.ReportBuffer)b).SetPrice(c);
        }

        internal static double GetTotalPrice(object b)
        {
            return ((global::Reporting.ReportBuffer)b).GetPrice();
        }

        /// <summary>
        /// The weight of a line is kept in the weight field of the report buffer.
        /// </summary>
        internal static void SetTotalWeight(object b, double c)
        {
            ((global::Reporting.ReportBuffer)b).SetWeight(c);
        }

        /// <summary>
        /// Reads the weight stored by SetTotalWeight.
        /// </summary>
        internal static double GetTotalWeight(object b)
        {
            return ((global::Reporting.ReportBuffer)b).GetWeight();
        }

        /// <summary>
        /// The item is passed to AddItem without a cast, so any object type reaches the buffer.
        /// </summary>
        internal static void SetWheelDataItem(object b, object c)
        {
            ((global::Reporting.ReportBuffer)b).AddItem(c);
        }

        #endregion

        #region General Helpers

        /// <summary>
        /// Returns the resource property from SOLDELIN.Properties.Resources typed as object.
        /// </summary>
        internal static object GetStandardLicenseTemplate()
        {
            return SOLDELIN.Properties.Resources.DORVIRIX_LICENSE_Standard_License_Default__without_prices;
        }

        /// <summary>
        /// Casts to XmlRotaryLicenseData. GetLicenseMotorDriveData, GetMotorDriveComponents and
        /// GetWheelWeightData read the same type.
        /// </summary>
        internal static object GetWheelData2(object b)
        {
            return ((XmlRotaryLicenseData)b).WheelData;
        }

        /// <summary>
        /// Casts to IDorviRixMResultData. The returned configuration is what GetIsCasing,
        /// GetWheelConfiguration and IsMotorDrive expect as their argument.
        /// </summary>
        internal static object GetInputConfiguration(object b)
        {
            return ((IDorviRixMResultData)b).InputConfiguration;
        }

        internal static bool GetIsCasing(object b)
        {
            return ((IEldaRiaInputConfiguration)b).IsCasing;
        }

        internal static object GetWheelConfiguration(object b)
        {
            return ((IEldaRiaInputConfiguration)b).Wheel;
        }

        internal static object GetDescriptionCode(object b)
        {
            return ((IDorviRixMResultData)b).DescriptionCode;
        }

        /// <summary>
        /// Thin wrapper over MmToM, exposing it under this accessor's name.
        /// </summary>
        internal static double ConvertMmToM(double mm)
        {
            return MmToM(mm);
        }

        internal static object GetWheelSalesMarginItems(object b)
        {
            return ((XmlRotaryWheelSalesMarginData)b).DataItems;
        }

        /// <summary>
        /// Thin wrapper over Mm2ToM2 for area values.
        /// </summary>
        internal static double ConvertMm2ToM2(double mm2)
        {
            return Mm2ToM2(mm2);
        }

        internal static object GetWheelPriceItems(object b)
        {
            return ((XmlRotaryWheelPriceData)b).DataItems;
        }

        /// <summary>
        /// Delegates to Activator.CreateInstance, so the type must have a public parameterless
        /// constructor.
        /// </summary>
        internal static object CreateInstanceOf(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// The element type is given at runtime and forwarded with the source to
        /// ListExtension.ConvertToArrayRuntime, so no generic type argument is needed at the call
        /// site.
        /// </summary>
        internal static object ConvertToArray(object b, Type elementType)
        {
            return ListExtension.ConvertToArrayRuntime(b, elementType);
        }

        /// <summary>
        /// Looks up the message for the code through OperationMessages.FindMessage and returns it
        /// as object.
        /// </summary>
        internal static object FormatMessage(DorviRixMessageCode b)
        {
            return global::RotaryHeatExchange.Messages.OperationMessages.FindMessage(b);
        }

        /// <summary>
        /// Reads the error flag of a DorviRixOperationMessage. The exception flag is a separate
        /// property read by IsOperationException.
        /// </summary>
        internal static bool IsOperationError(object b)
        {
            return ((DorviRixOperationMessage)b).IsError;
        }

        internal static bool IsOperationException(object b)
        {
            return ((DorviRixOperationMessage)b).IsException;
        }

        /// <summary>
        /// Forwards the value to SpeedCorrectionTable.GetWideFactor and returns its float result
        /// unchanged.
        /// </summary>
        internal static float GetWideSpeedFactor(double b)
        {
            return global::SpeedFactorTables.SpeedCorrectionTable.GetWideFactor(b);
        }

        /// <summary>
        /// Delegates to EnumExtension.GetProductCodePrefix for any enum value, boxed as
        /// System.Enum.
        /// </summary>
        internal static object GetEnumProductCodePrefix(System.Enum type)
        {
            return EnumExtension.GetProductCodePrefix(type);
        }

        #endregion

        #region Wheel Price Accessors

        /// <summary>
        /// Wheel price accessors cast to XmlRotaryWheelPriceDataItem, a single row of price data.
        /// Price getters return double and availability getters return bool.
        /// </summary>
        internal static double GetPurgeSectorStandardPrice(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AO_PSC_PurgeSectorStandardPrice;
        }

        internal static double GetBearingGalvanizedSteelPrice(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AO_BRN_GS_BearingGalvanizedSteelPrice;
        }

        internal static double GetBearingStainlessSteelPrice(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AO_BRN_SS_BearingStainlessSteelPrice;
        }

        /// <summary>
        /// The same property is read by DriveSelectors.IsWheelAvailable without the object cast.
        /// </summary>
        internal static bool GetWheelAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WD_WheelAvailability;
        }

        internal static bool IsWheelSectorized(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).WO_SCZ_WheelIsSectorized;
        }

        internal static bool GetWheelWidth250mmAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_250WW_WheelWidth250mmAvailability;
        }

        internal static bool GetWheelWaveHeight16mmAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_16WW_WheelWaveHeight16mmAvailability;
        }

        internal static bool GetWheelWaveHeight18mmAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_18WW_WheelWaveHeight16mmAvailability;
        }

        internal static bool GetCondensationMaterialAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WTAL_WheelMaterialCondensationAvailability;
        }

        internal static bool GetGoldEpoxyMaterialAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WTGE_WheelMaterialGoldEpoxyAvailability;
        }

        internal static bool GetSorptionMaterialAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WTSR_WheelMaterialSorptionAvailability;
        }

        internal static bool GetEnthalpyMaterialAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WTEH_WheelMaterialEnthalpyAvailability;
        }

        internal static bool GetHygienicMaterialAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_WTEH_WheelMaterialHygienicAvailability;
        }

        internal static bool GetGalvanizedSteelBearingAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_BRN_GS_BearingGalvanizedSteelAvailability;
        }

        internal static bool GetStainlessSteelBearingAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_BRN_SS_BearingStainlessSteelAvailability;
        }

        internal static bool GetCasingAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_CSG_CasingAvailability;
        }

        internal static bool GetPurgeSectorAvailability(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AV_PGS_PurgeSectorAvailability;
        }

        internal static double GetPurgeSectorLargePrice(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).AO_PSC_PurgeSectorLargePrice;
        }

        /// <summary>
        /// Reads a price stored directly on the price item, separate from the purge sector and
        /// bearing prices.
        /// </summary>
        internal static double GetWheelOnlyTransportAndPackingPrice(object b)
        {
            return ((XmlRotaryWheelPriceDataItem)b).WheelOnlyTransportAndPackingPrice;
        }

        /// <summary>
        /// This getter and the three below cast to XmlRotaryWheelPriceData, the container whose
        /// DataItems GetWheelPriceItems returns. Passing a single price item throws
        /// InvalidCastException.
        /// </summary>
        internal static DateTime GetBeginDateTime(object b)
        {
            return ((XmlRotaryWheelPriceData)b).BeginDateTime;
        }

        internal static bool IsPriceExpired(object b)
        {
            return ((XmlRotaryWheelPriceData)b).IsExpired;
        }

        /// <summary>
        /// Reads IsExpires, a property separate from the IsExpired value returned by
        /// IsPriceExpired.
        /// </summary>
        internal static bool HasExpiry(object b)
        {
            return ((XmlRotaryWheelPriceData)b).IsExpires;
        }

        internal static bool IsEarlyActivation(object b)
        {
            return ((XmlRotaryWheelPriceData)b).IsEarlyActivation;
        }

        #endregion

        #region Xml Root Accessors

        /// <summary>
        /// Version is read from three types: XmlDataContractAttribute here, XmlBaseObject in
        /// GetBaseVersion, and XmlRootObject's ParserVersion in GetParserVersion.
        /// </summary>
        internal static object GetContractVersion(object b)
        {
            return ((XmlDataContractAttribute)b).Version;
        }

        internal static object GetBaseVersion(object b)
        {
            return ((XmlBaseObject)b).Version;
        }

        internal static object GetParserVersion(object b)
        {
            return ((XmlRootObject)b).ParserVersion;
        }

        /// <summary>
        /// The remaining root getters cast to XmlRootObject and return each member as object.
        /// </summary>
        internal static object GetKeyTemplate(object b)
        {
            return ((XmlRootObject)b).KeyTemplate;
        }

        internal static object GetKeyChainB(object b)
        {
            return ((XmlRootObject)b).KeyChainB;
        }

        internal static object GetKeyChainA(object b)
        {
            return ((XmlRootObject)b).KeyChainA;
        }

        /// <summary>
        /// Casts the argument to string and returns StringEncryptor.ComputeMd5Hash of it. A
        /// non-string argument throws InvalidCastException before hashing.
        /// </summary>
        internal static object ResolveKeyValue(object b)
        {
            return global::Encryption.StringEncryptor.ComputeMd5Hash((string)b);
        }

        internal static object GetEncryptedData(object b)
        {
            return ((XmlRootObject)b).EncryptedData;
        }

        /// <summary>
        /// Both arguments are cast to string and passed in order to StringEncryptor.TransformBytes,
        /// so swapping them changes the call.
        /// </summary>
        internal static object CombineKeys(object b, object c)
        {
            return global::Encryption.StringEncryptor.TransformBytes((string)b, (string)c);
        }

        #endregion

        #region Motor Drive Accessors

        /// <summary>
        /// Casts to IEldaRiaInputConfiguration, the same type GetIsCasing and GetWheelConfiguration
        /// use.
        /// </summary>
        internal static bool IsMotorDrive(object b)
        {
            return ((IEldaRiaInputConfiguration)b).IsMotorDrive;
        }

        internal static object GetMotorDriveConfiguration(object b)
        {
            return ((IEldaRiaInputConfiguration)b).MotorDrive;
        }

        /// <summary>
        /// Takes the motor drive configuration returned by GetMotorDriveConfiguration, not the
        /// whole input configuration.
        /// </summary>
        internal static DorviRixMotorDriveType GetMotorDriveType(object b)
        {
            return ((IEldaRiaInputMotorDriveConfiguration)b).MotorDriveType;
        }

        /// <summary>
        /// XmlRotaryMotorDriveDataItem and XmlRotaryMotorDriveComponentsDataItem both expose Price
        /// and Weight, but each getter casts to only one of them. The two item types are not
        /// interchangeable between these getters.
        /// </summary>
        internal static double GetMotorDriveItemPrice(object b)
        {
            return ((XmlRotaryMotorDriveDataItem)b).Price;
        }

        internal static double GetMotorDriveComponentsItemPrice(object b)
        {
            return ((XmlRotaryMotorDriveComponentsDataItem)b).Price;
        }

        internal static double GetMotorDriveItemWeight(object b)
        {
            return ((XmlRotaryMotorDriveDataItem)b).Weight;
        }

        internal static double GetMotorDriveComponentsItemWeight(object b)
        {
            return ((XmlRotaryMotorDriveComponentsDataItem)b).Weight;
        }

        internal static object GetLicenseMotorDriveData(object b)
        {
            return ((XmlRotaryLicenseData)b).MotorDriveData;
        }

        internal static object GetMotorDriveComponents(object b)
        {
            return ((XmlRotaryLicenseData)b).MotorDriveComponents;
        }

        internal static object GetMotorDriveComponentItems(object b)
        {
            return ((XmlRotaryMotorDriveComponentsData)b).DataItems;
        }

        internal static double GetComponentWheelDiameter(object b)
        {
            return ((XmlRotaryMotorDriveComponentsDataItem)b).WheelDiameter;
        }

        /// <summary>
        /// Component setters cast the value to string. A non-string value throws
        /// InvalidCastException, while null is stored as a null string.
        /// </summary>
        internal static void SetMotorDriveId(object b, object c)
        {
            ((XmlRotaryMotorDriveComponentsDataItem)b).MotorDriveId = (string)c;
        }

        internal static void SetMaterials(object b, object c)
        {
            ((XmlRotaryMotorDriveComponentsDataItem)b).Materials = (string)c;
        }

        /// <summary>
        /// Writes the value read by GetComponentWheelDiameter and by the DriveSelectors diameter
        /// methods.
        /// </summary>
        internal static void SetComponentWheelDiameter(object b, double value)
        {
            ((XmlRotaryMotorDriveComponentsDataItem)b).WheelDiameter = value;
        }

        internal static void SetComponentPrice(object b, double value)
        {
            ((XmlRotaryMotorDriveComponentsDataItem)b).Price = value;
        }

        #endregion

        #region Wheel Accessors

        /// <summary>
        /// Wheel accessors cast to IEldaRiaInputWheelConfiguration, the object
        /// GetWheelConfiguration returns.
        /// </summary>
        internal static double GetWheelDiameter(object b)
        {
            return ((IEldaRiaInputWheelConfiguration)b).WheelDiameter;
        }

        internal static DorviRixWheelSurfaceType GetWheelSurfaceType(object b)
        {
            return ((IEldaRiaInputWheelConfiguration)b).WheelSurfaceType;
        }

        internal static DorviRixWheelWidth GetWheelWidthType(object b)
        {
            return ((IEldaRiaInputWheelConfiguration)b).WheelWidth;
        }

        internal static DorviRixWheelWaveHeight GetWheelWaveHeightType(object b)
        {
            return ((IEldaRiaInputWheelConfiguration)b).WheelWaveHeight;
        }

        /// <summary>
        /// Calls Label on an Annotations.MetadataAttribute and returns the result as object.
        /// </summary>
        internal static object GetWheelSourceData(object b)
        {
            return ((global::Annotations.MetadataAttribute)b).Label();
        }

        /// <summary>
        /// Reads the same property as DriveSelectors.GetBaseItemDiameter, through the same cast.
        /// </summary>
        internal static double GetWheelBaseDiameter(object b)
        {
            return ((XmlRotaryWheelBaseDataItem)b).WheelDiameter;
        }

        internal static object GetWheelWeightData(object b)
        {
            return ((XmlRotaryLicenseData)b).WheelWeightData;
        }

        internal static object GetWheelWeightItems(object b)
        {
            return ((XmlRotaryWheelWeightData)b).DataItems;
        }

        #endregion

        #region Selection Helpers

        /// <summary>
        /// Holds one target value and matches casing rows by flange width alone.
        /// </summary>
        private sealed class CasingAreaFilter
        {
            /// <summary>
            /// Defaults to 0 when unset, which would match only rows whose flange width is exactly
            /// 0.
            /// </summary>
            public double TargetFlangeWidth;

            /// <summary>
            /// Exact == on doubles, so the target must equal the stored flange width bit for bit. A
            /// value produced by arithmetic, such as 0.1 + 0.2, does not equal 0.3.
            /// </summary>
            internal bool MatchesCasingArea(XmlRotaryCasingDataItem el)
            {
                return GetFlangeWidth(el) == TargetFlangeWidth;
            }

            internal static double GetFlangeWidth(object b)
            {
                return ((XmlRotaryCasingDataItem)b).FlangeWidth;
            }
        }

        /// <summary>
        /// Matches casing rows against a result casing configuration held in the field below.
        /// </summary>
        private sealed class CasingCalculationContext
        {
            /// <summary>
            /// Must be set before MatchesFlangeWidth runs. If it is null, the cast in the static
            /// getters succeeds and the property read throws NullReferenceException.
            /// </summary>
            public IDorviRixResultCasingConfiguration ResultCasingConfiguration;

            /// <summary>
            /// Both tests use exact double equality. The row's casing area must equal the
            /// configuration's CasingArea, and its FlangeWidth must equal the configuration's
            /// WheelCasingDifference. &amp;&amp; skips the second test when areas differ.
            /// </summary>
            internal bool MatchesFlangeWidth(XmlRotaryCasingDataItem e)
            {
                return GetCasingArea(e) == GetConfigCasingArea(ResultCasingConfiguration)
                    && e.FlangeWidth == GetWheelCasingDifference(ResultCasingConfiguration);
            }

            internal static double GetCasingArea(object b)
            {
                return ((XmlRotaryCasingDataItem)b).CasingArea;
            }

            internal static double GetConfigCasingArea(object b)
            {
                return ((IEldaRiaInputCasingConfiguration)b).CasingArea;
            }

            internal static double GetWheelCasingDifference(object b)
            {
                return ((IEldaRiaInputCasingConfiguration)b).WheelCasingDifference;
            }
        }

        /// <summary>
        /// Scores casing rows by closeness to a target area and flange width, for ranking rows
        /// rather than exact matching.
        /// </summary>
        private sealed class CasingDistanceCalculator
        {
            public double TargetCasingArea;
            public double TargetFlangeWidthValue;

            /// <summary>
            /// Flange width difference is weighted 1000 times more than area difference. Example:
            /// targets area 2.0 and flange 0.05, with a row of area 2.1 and flange 0.06, scores 0.1
            /// + 0.01 * 1000 = 10.1. The flange term dominates unless area gaps are large.
            /// </summary>
            internal double ComputeCasingDistance(XmlRotaryCasingDataItem x)
            {
                return Math.Abs(GetCasingAreaValue(x) - TargetCasingArea)
                    + Math.Abs(GetFlangeWidthValue(x) - TargetFlangeWidthValue) * 1000d;
            }

            internal static double GetCasingAreaValue(object b)
            {
                return ((XmlRotaryCasingDataItem)b).CasingArea;
            }

            internal static double GetFlangeWidthValue(object b)
            {
                return ((XmlRotaryCasingDataItem)b).FlangeWidth;
            }
        }

        /// <summary>
        /// Stateless selector methods for wheel price and motor drive component rows, reachable
        /// through the shared Instance. Each method reads only its argument, so one instance serves
        /// every caller.
        /// </summary>
        private sealed class DriveSelectors
        {
            public static readonly DriveSelectors Instance = new DriveSelectors();
            /// <summary>
            /// Each static Func field's signature matches one instance method below. These fields
            /// are static and shared by all callers.
            /// </summary>
            public static Func<XmlRotaryWheelPriceDataItem, double> WheelPriceSelector;
            public static Func<XmlRotaryWheelPriceDataItem, bool> WheelAvailabilitySelector;
            public static Func<XmlRotaryWheelPriceDataItem, double> WheelCostSelector;
            public static Func<PropertyInfo, bool> DataContractPropertyFilter;
            public static Func<XmlRotaryMotorDriveComponentsDataItem, double> ComponentDiameterSelector;
            public static Func<XmlRotaryMotorDriveComponentsDataItem, double> ComponentSizeSelector;
            public static Func<XmlRotaryMotorDriveComponentsDataItem, double> ComponentItemSelector;
            public static Func<XmlRotaryMotorDriveComponentsDataItem, string> MotorDriveTypeSelector;
            public static Func<string, DorviRixMotorDriveType?> MotorDriveTypeParser;
            public static Func<DorviRixMotorDriveType?, bool> MotorDriveTypeHasValue;
            public static Func<DorviRixMotorDriveType?, DorviRixMotorDriveType> MotorDriveTypeValueSelector;

            internal double GetWheelDiameter(XmlRotaryWheelPriceDataItem c)
            {
                return c.WheelDiameter;
            }

            internal bool IsWheelAvailable(XmlRotaryWheelPriceDataItem el)
            {
                return el.AV_WD_WheelAvailability;
            }

            /// <summary>
            /// Passes the price item through GetBaseItemDiameter, whose cast to
            /// XmlRotaryWheelBaseDataItem succeeds only when the item is of that type.
            /// </summary>
            internal double GetBaseWheelDiameter(XmlRotaryWheelPriceDataItem el)
            {
                return GetBaseItemDiameter(el);
            }

            /// <summary>
            /// true when the property carries XmlPropertyCollectionDataContractAttribute. inherit
            /// is false, so attributes on overridden base declarations are not considered.
            /// </summary>
            internal bool HasXmlDataContract(PropertyInfo p)
            {
                return p.GetCustomAttributes(typeof(XmlPropertyCollectionDataContractAttribute), false).Any();
            }

            /// <summary>
            /// This method, GetDriveComponentDiameter and GetComponentDiameter all return
            /// WheelDiameter. The first two go through the object-cast helper, the third reads the
            /// property directly.
            /// </summary>
            internal double GetDriveWheelDiameter(XmlRotaryMotorDriveComponentsDataItem el)
            {
                return GetComponentItemDiameter(el);
            }

            internal double GetDriveComponentDiameter(XmlRotaryMotorDriveComponentsDataItem el)
            {
                return GetComponentItemDiameter(el);
            }

            internal double GetComponentDiameter(XmlRotaryMotorDriveComponentsDataItem el)
            {
                return el.WheelDiameter;
            }

            internal string GetMotorDriveTypeName(XmlRotaryMotorDriveComponentsDataItem el)
            {
                return el.MotorDriveType;
            }

            /// <summary>
            /// Uses case-sensitive Enum.TryParse and returns null instead of throwing. A numeric
            /// string such as "7" also parses, even if no member has that value, while null or an
            /// unknown name gives null.
            /// </summary>
            internal DorviRixMotorDriveType? ParseMotorDriveType(string type)
            {
                DorviRixMotorDriveType parsed;
                if (!System.Enum.TryParse(type, out parsed))
                {
                    return null;
                }
                return parsed;
            }

            internal bool HasMotorDriveType(DorviRixMotorDriveType? wst)
            {
                return wst.HasValue;
            }

            /// <summary>
            /// .Value throws InvalidOperationException on null, so HasMotorDriveType must confirm a
            /// value first.
            /// </summary>
            internal DorviRixMotorDriveType GetMotorDriveTypeValue(DorviRixMotorDriveType? wst)
            {
                return wst.Value;
            }

            internal static double GetBaseItemDiameter(object b)
            {
                return ((XmlRotaryWheelBaseDataItem)b).WheelDiameter;
            }

            internal static double GetComponentItemDiameter(object b)
            {
                return ((XmlRotaryMotorDriveComponentsDataItem)b).WheelDiameter;
            }
        }

        /// <summary>
        /// Holds the wheel configuration and tolerance used to filter sales margin rows by
        /// diameter.
        /// </summary>
        private sealed class SalesMarginSearchState
        {
            public IEldaRiaInputWheelConfiguration WheelConfiguration;
            /// <summary>
            /// Integer tolerance compared against a double diameter difference.
            /// </summary>
            public int WheelTolerance;

            /// <summary>
            /// Only the configured diameter minus the row diameter is bounded, not its absolute
            /// value. Example: configured diameter 1200 and tolerance 50 give 1160 a difference of
            /// 40, which passes, and 1100 a difference of 100, which fails. Any row larger than
            /// 1200, such as 1300 at -100, passes.
            /// </summary>
            internal bool IsWithinWheelTolerance(XmlRotaryWheelSalesMarginDataItem el)
            {
                return GetWheelDiameterOfConfig(WheelConfiguration) - el.WheelDiameter <= WheelTolerance;
            }

            internal static double GetWheelDiameterOfConfig(object b)
            {
                return ((IEldaRiaInputWheelConfiguration)b).WheelDiameter;
            }
        }

        /// <summary>
        /// Matches casing rows whose area and flange width both equal fixed target values.
        /// </summary>
        private sealed class CasingFlangeMatcher
        {
            public double TargetCasingAreaValue;
            public double TargetFlangeWidthLimit;

            /// <summary>
            /// Exact == on both doubles, checked in order. A row failing the area test skips the
            /// flange test.
            /// </summary>
            internal bool MatchesCasingAndFlange(XmlRotaryCasingDataItem e)
            {
                return GetCasingAreaOfItem(e) == TargetCasingAreaValue
                    && GetFlangeWidthOfItem(e) == TargetFlangeWidthLimit;
            }

            internal static double GetCasingAreaOfItem(object b)
            {
                return ((XmlRotaryCasingDataItem)b).CasingArea;
            }

            internal static double GetFlangeWidthOfItem(object b)
            {
                return ((XmlRotaryCasingDataItem)b).FlangeWidth;
            }
        }

        #endregion
    }
    #endregion
}
