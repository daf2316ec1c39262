/*
 * Static one-line forwarders for the calculator that take loosely typed object arguments, cast
 * each one to a concrete entity or interface type, and then read a member, write a member, invoke
 * a method or raise a delegate. The types they reach are input data, result data, wheel, casing
 * and motor-drive configurations, the licence provider, price items, measurement readings, the
 * airflow calculator and energy values. The methods share no state, so any order of calls works.
 * Each cast is checked at run time, so passing an object of the wrong type throws
 * InvalidCastException before any member is touched.
 */
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;
using SOLDELIN.Enums;
using SOLDELIN.Help.License;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using System;
using System.Collections.Generic;

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Casts the instance to WheelProfiles.WheelProfile and returns that profile's curve-two
        /// evaluation at the given value. The method name says nothing about which curve is used;
        /// only the body shows it.
        /// </summary>
        internal static double InvokeAirflowCalculation(object instance, double value)
        {
            return ((WheelProfiles.WheelProfile)instance).EvaluateCurveTwo(value);
        }
        /// <summary>
        /// Same cast as the method above, but it evaluates curve four. The two methods are the same
        /// except for the curve, so check which curve a caller needs before swapping one call for
        /// the other.
        /// </summary>
        internal static double InvokeSecondaryCalculation(object instance, double value)
        {
            return ((WheelProfiles.WheelProfile)instance).EvaluateCurveFour(value);
        }
        /// <summary>
        /// Reads the supply massflow stored on the input data. The matching setter is
        /// WriteSupplyMassflow further down.
        /// </summary>
        internal static double ReadSupplyMassflow(object instance)
        {
            return ((DorviRixInputData)instance).S_Massflow;
        }
        /// <summary>
        /// Setter for the supply humidity efficiency on the result object.
        /// ReadSupplyHumidityEfficiency below reads the same property back.
        /// </summary>
        internal static void WriteSupplyHumidityEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).S_HumidityEfficiency = value;
        }
        internal static double ReadSupplyHumidityEfficiency(object instance)
        {
            return ((DorviRixResultData)instance).S_HumidityEfficiency;
        }
        /// <summary>
        /// This is a static forward to the airflow calculator's hub diameter (in metres), which does not
        /// depend on an instance.
        /// </summary>
        internal static double ReadHubDiameter(double value)
        {
            return AirflowCalculations.AirflowCalculator.GetHubDiameter(value);
        }
        /// <summary>
        /// The value is cast to EldaRiaComponentRangeDouble before the assignment. A value of the
        /// wrong type throws and leaves AirflowRatio unchanged, while a null value casts
        /// successfully and stores null.
        /// </summary>
        internal static void WriteComponentsAirflowRatio(object instance, object value)
        {
            ((DorviRixComponents)instance).AirflowRatio = (EldaRiaComponentRangeDouble)value;
        }
        /// <summary>
        /// Works like WriteComponentsAirflowRatio, but the cast target is
        /// EldaRiaComponentRangePhysicalQuantity. A range of the double kind is rejected here with
        /// InvalidCastException.
        /// </summary>
        internal static void WriteComponentsVelocityFace(object instance, object value)
        {
            ((DorviRixComponents)instance).VelocityFace = (EldaRiaComponentRangePhysicalQuantity)value;
        }
        /// <summary>
        /// Casts to the IEldaRiaInputConfiguration interface rather than a concrete class, so any
        /// implementation of that interface is accepted.
        /// </summary>
        internal static bool ReadWheelFlag(object instance)
        {
            return ((IEldaRiaInputConfiguration)instance).IsWheel;
        }
        /// <summary>
        /// Reads the numeric wheel diameter through the wheel-configuration interface.
        /// WriteWheelDiameter further down sets the same property through the same interface.
        /// </summary>
        internal static double ReadWheelDiameter(object instance)
        {
            return ((IEldaRiaInputWheelConfiguration)instance).WheelDiameter;
        }
        /// <summary>
        /// Passes the diameter and surface type unchanged to the licence provider and returns the
        /// result typed as object. The caller must cast it back to whatever
        /// GetAvailableMotorDriveTypes actually returns.
        /// </summary>
        internal static object ListMotorDriveTypes(object instance, double wheelDiameter, DorviRixWheelSurfaceType wheelSurfaceType)
        {
            return ((DorviRixLicenseProvider)instance).GetAvailableMotorDriveTypes(wheelDiameter, wheelSurfaceType);
        }
        internal static object ReadMotorDriveConfig(object instance)
        {
            return ((IEldaRiaInputConfiguration)instance).MotorDrive;
        }
        /// <summary>
        /// The arguments must come in the order licence provider, wheel configuration, motor-drive
        /// configuration. Each one is cast to its own type, so swapping the wheel and motor-drive
        /// arguments fails at the cast.
        /// </summary>
        internal static object FindMotorDrive(object licenseProvider, object wheel, object motorDrive)
        {
            return ((DorviRixLicenseProvider)licenseProvider).GetMotorDrive((IEldaRiaInputWheelConfiguration)wheel, (IEldaRiaInputMotorDriveConfiguration)motorDrive);
        }
        internal static void WriteEnergyEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).EnergyEfficiency = value;
        }
        internal static double ReadExhaustAirflow(object instance)
        {
            return ((DorviRixInputData)instance).E_Airflow;
        }
        internal static double ReadSupplyAirflow(object instance)
        {
            return ((DorviRixInputData)instance).S_Airflow;
        }
        /// <summary>
        /// Returns whatever DorviRixInputData.Clone produces, typed as object. This helper adds no
        /// copying of its own.
        /// </summary>
        internal static object CloneInputData(object instance)
        {
            return ((DorviRixInputData)instance).Clone();
        }
        internal static void WriteExhaustTemperature(object instance, double value)
        {
            ((DorviRixInputData)instance).E_Temperature = value;
        }
        internal static void WriteSupplyAirflow(object instance, double value)
        {
            ((DorviRixInputData)instance).S_Airflow = value;
        }
        /// <summary>
        /// Returns the wheel type enum from the wheel-configuration interface. No cast to a
        /// concrete wheel class happens here.
        /// </summary>
        internal static DorviRixWheelType ReadWheelType(object instance)
        {
            return ((IEldaRiaInputWheelConfiguration)instance).WheelType;
        }
        internal static void WriteExhaustRelativeHumidity(object instance, double value)
        {
            ((DorviRixInputData)instance).E_RelativeHumidity = value;
        }
        internal static void WriteStandardAirflowFlag(object instance, bool value)
        {
            ((DorviRixInputData)instance).UseStandardAirflow = value;
        }
        internal static double ReadSupplyTemperatureEfficiency(object instance)
        {
            return ((DorviRixResultData)instance).S_TemperatureEfficiency;
        }
        internal static double ReadSupplyPressureDrop(object instance)
        {
            return ((DorviRixResultData)instance).S_PressureDrop;
        }
        internal static double ReadExhaustPressureDrop(object instance)
        {
            return ((DorviRixResultData)instance).E_PressureDrop;
        }
        /// <summary>
        /// The handler argument is the delegate itself, cast to BarometricPressureUpdated and
        /// invoked directly. If handler is null, the cast yields null and the invocation throws
        /// NullReferenceException, so callers need to check for subscribers first. The sender is
        /// passed through uncast.
        /// </summary>
        internal static void RaiseBarometricPressureUpdated(object handler, object sender, object args)
        {
            ((BarometricPressureUpdated)handler)(sender, (BarometricPressureChangedEventArgs)args);
        }
        /// <summary>
        /// Same pattern as RaiseBarometricPressureUpdated, for the CalculationCompleted delegate.
        /// The args object must be a CalculationCompletedEventArgs or the cast throws before the
        /// handler runs.
        /// </summary>
        internal static void RaiseCalculationCompleted(object handler, object sender, object args)
        {
            ((CalculationCompleted)handler)(sender, (CalculationCompletedEventArgs)args);
        }
        /// <summary>
        /// Same pattern for the ExceptionCatched delegate and its ExceptionCatchedEventArgs.
        /// </summary>
        internal static void RaiseExceptionCaught(object handler, object sender, object args)
        {
            ((ExceptionCatched)handler)(sender, (ExceptionCatchedEventArgs)args);
        }
        /// <summary>
        /// Reads the AllowTheoreticalCalculation switch from the input data. No logic is applied
        /// here; the stored bool is returned as is.
        /// </summary>
        internal static bool ReadTheoreticalCalculationAllowed(object instance)
        {
            return ((DorviRixInputData)instance).AllowTheoreticalCalculation;
        }
        /// <summary>
        /// IsMassflow is read straight from the input data. It reports whether the input is
        /// expressed as a massflow.
        /// </summary>
        internal static bool ReadMassflowMode(object instance)
        {
            return ((DorviRixInputData)instance).IsMassflow;
        }
        internal static void WriteExhaustAirflow(object instance, double value)
        {
            ((DorviRixInputData)instance).E_Airflow = value;
        }
        internal static double ReadSupplyRelativeHumidity(object instance)
        {
            return ((DorviRixInputData)instance).S_RelativeHumidity;
        }
        internal static double ReadExhaustRelativeHumidity(object instance)
        {
            return ((DorviRixInputData)instance).E_RelativeHumidity;
        }
        /// <summary>
        /// Returns HeightAboveSeaLevel. WriteBarometricPressure below is a separate setter, and
        /// nothing here derives one value from the other.
        /// </summary>
        internal static double ReadAltitude(object instance)
        {
            return ((DorviRixInputData)instance).HeightAboveSeaLevel;
        }
        internal static void WriteBarometricPressure(object instance, double value)
        {
            ((DorviRixInputData)instance).BarometricPressure = value;
        }
        /// <summary>
        /// The value must be an EldaRiaResultConfiguration. ReadResultConfiguration returns the
        /// same property typed as object.
        /// </summary>
        internal static void WriteResultConfiguration(object instance, object value)
        {
            ((DorviRixResultData)instance).ResultConfiguration = (EldaRiaResultConfiguration)value;
        }
        internal static object ReadResultConfiguration(object instance)
        {
            return ((DorviRixResultData)instance).ResultConfiguration;
        }
        /// <summary>
        /// Reads the casing configuration from the input configuration and returns it as object.
        /// WriteResultCasingConfig is the setter for the casing slot on a result configuration,
        /// which is a different object.
        /// </summary>
        internal static object ReadInputCasingConfig(object instance)
        {
            return ((IEldaRiaInputConfiguration)instance).Casing;
        }
        /// <summary>
        /// Casts the instance to the concrete EldaRiaResultConfiguration and the value to the
        /// IDorviRixResultCasingConfiguration interface. A result configuration that only
        /// implements an interface is not accepted here.
        /// </summary>
        internal static void WriteResultCasingConfig(object instance, object value)
        {
            ((EldaRiaResultConfiguration)instance).Casing = (IDorviRixResultCasingConfiguration)value;
        }
        /// <summary>
        /// Sets the motor drive on a concrete result configuration. The value only has to implement
        /// IEldaRiaResultMotorDriveConfiguration.
        /// </summary>
        internal static void WriteResultMotorDriveConfig(object instance, object value)
        {
            ((EldaRiaResultConfiguration)instance).MotorDrive = (IEldaRiaResultMotorDriveConfiguration)value;
        }
        /// <summary>
        /// Requires the concrete EldaRiaInputMotorDriveConfiguration, whereas
        /// ReadMotorDriveMountingSide accepts any implementation of the interface. An
        /// interface-only implementation can therefore be read but not written through these
        /// helpers.
        /// </summary>
        internal static void WriteMotorDriveMountingSide(object instance, DorviRixMotorDriveMountingSide value)
        {
            ((EldaRiaInputMotorDriveConfiguration)instance).DorviRixMotorDriveMountingSide = value;
        }
        /// <summary>
        /// Writes the input motor drive on the concrete EldaRiaInputConfiguration class.
        /// ReadMotorDriveConfig reads the same slot through the interface.
        /// </summary>
        internal static void WriteInputMotorDriveConfig(object instance, object value)
        {
            ((EldaRiaInputConfiguration)instance).MotorDrive = (IEldaRiaInputMotorDriveConfiguration)value;
        }
        /// <summary>
        /// Sets the casing type on the concrete EldaRiaInputCasingConfiguration. ReadCasingType
        /// reads it back through IEldaRiaInputCasingConfiguration.
        /// </summary>
        internal static void WriteCasingType(object instance, DorviRixCasingType value)
        {
            ((EldaRiaInputCasingConfiguration)instance).CasingType = value;
        }
        internal static void WriteMotorDriveType(object instance, DorviRixMotorDriveType value)
        {
            ((EldaRiaInputMotorDriveConfiguration)instance).MotorDriveType = value;
        }
        /// <summary>
        /// IsCasing is read from the result configuration, not the input configuration. It is
        /// distinct from the casing object that ReadResultCasingConfig returns.
        /// </summary>
        internal static bool ReadIsCasingFlag(object instance)
        {
            return ((EldaRiaResultConfiguration)instance).IsCasing;
        }
        internal static object ReadResultWheelConfig(object instance)
        {
            return ((EldaRiaResultConfiguration)instance).Wheel;
        }
        internal static object ReadResultCasingConfig(object instance)
        {
            return ((EldaRiaResultConfiguration)instance).Casing;
        }
        /// <summary>
        /// Reads the casing's short side through the interface. Its result can be passed as the
        /// argument to ComputeDefaultCasingDifference.
        /// </summary>
        internal static double ReadCasingShortSide(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).ShortSide;
        }
        /// <summary>
        /// No instance is involved. The shorter side, in millimetres as the parameter name states,
        /// goes straight to the EldaRiaConstants helper, and that helper's result is returned
        /// unchanged.
        /// </summary>
        internal static double ComputeDefaultCasingDifference(double shorterSideMM)
        {
            return EldaRiaConstants.DefaultCasingHeightAndLengthOfWheelDifferenceByShorterSide(shorterSideMM);
        }
        /// <summary>
        /// Stores a wheel-to-casing difference, for example one returned by
        /// ComputeDefaultCasingDifference, on the casing configuration interface.
        /// </summary>
        internal static void WriteWheelCasingDifference(object instance, double value)
        {
            ((IEldaRiaInputCasingConfiguration)instance).WheelCasingDifference = value;
        }
        internal static double ReadWheelCasingDifference(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).WheelCasingDifference;
        }
        internal static void WriteWheelDiameter(object instance, double value)
        {
            ((IEldaRiaInputWheelConfiguration)instance).WheelDiameter = value;
        }
        /// <summary>
        /// Returns the DorviRixWheelWidth enum. ReadWheelWidthValue further down returns the
        /// numeric WheelWidthValue instead.
        /// </summary>
        internal static DorviRixWheelWidth ReadWheelWidth(object instance)
        {
            return ((IEldaRiaInputWheelConfiguration)instance).WheelWidth;
        }
        /// <summary>
        /// The body forwards to EldaRiaConstants.GetCasingHeightByDiameter, so the value passed in
        /// is treated as a diameter and the result is that helper's casing height. The method name
        /// does not describe this.
        /// </summary>
        internal static double ComputeRotaryScale(double value)
        {
            return EldaRiaConstants.GetCasingHeightByDiameter(value);
        }
        /// <summary>
        /// The casing length, width and height setters and getters all go through
        /// IEldaRiaInputCasingConfiguration. Each one touches a single property and does no
        /// derivation or clamping.
        /// </summary>
        internal static void WriteCasingLength(object instance, double value)
        {
            ((IEldaRiaInputCasingConfiguration)instance).CasingLength = value;
        }
        internal static void WriteCasingWidth(object instance, double value)
        {
            ((IEldaRiaInputCasingConfiguration)instance).CasingWidth = value;
        }
        internal static double ReadCasingWidth(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).CasingWidth;
        }
        internal static double ReadCasingHeight(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).CasingHeight;
        }
        internal static void WriteCasingHeight(object instance, double value)
        {
            ((IEldaRiaInputCasingConfiguration)instance).CasingHeight = value;
        }
        /// <summary>
        /// Unlike the other wheel accessors, this one casts to the concrete
        /// EldaRiaInputWheelConfiguration. An object that only implements
        /// IEldaRiaInputWheelConfiguration fails here with InvalidCastException.
        /// </summary>
        internal static double ReadWheelWidthValue(object instance)
        {
            return ((EldaRiaInputWheelConfiguration)instance).WheelWidthValue;
        }
        internal static double ReadCasingLength(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).CasingLength;
        }
        /// <summary>
        /// Reads the IsMotorDrive flag of the result configuration. ReadIsInputMotorDrive below
        /// reads the flag of the same name on the input configuration.
        /// </summary>
        internal static bool ReadIsResultMotorDrive(object instance)
        {
            return ((EldaRiaResultConfiguration)instance).IsMotorDrive;
        }
        internal static DorviRixMotorDriveType ReadMotorDriveType(object instance)
        {
            return ((IEldaRiaInputMotorDriveConfiguration)instance).MotorDriveType;
        }
        internal static object ReadResultMotorDriveConfig(object instance)
        {
            return ((EldaRiaResultConfiguration)instance).MotorDrive;
        }
        internal static bool ReadIsInputMotorDrive(object instance)
        {
            return ((IEldaRiaInputConfiguration)instance).IsMotorDrive;
        }
        /// <summary>
        /// Returns the electrical component attached to a result motor-drive configuration.
        /// WriteMotorDriveComponent replaces it, and the value must implement
        /// IEldaRiaElectricalComponent.
        /// </summary>
        internal static object ReadMotorDriveComponent(object instance)
        {
            return ((IEldaRiaResultMotorDriveConfiguration)instance).Component;
        }
        internal static void WriteMotorDriveComponent(object instance, object value)
        {
            ((IEldaRiaResultMotorDriveConfiguration)instance).Component = (IEldaRiaElectricalComponent)value;
        }
        /// <summary>
        /// Returns the component's ElectricalSpecifications as object. The MaxPower, MaxAmp and
        /// Voltage accessors below work on that object.
        /// </summary>
        internal static object ReadComponentSpecifications(object instance)
        {
            return ((IEldaRiaElectricalComponent)instance).ElectricalSpecifications;
        }
        internal static object ReadResultMotorDrive(object instance)
        {
            return ((IEldaRiaResultMotorDriveConfiguration)instance).MotorDrive;
        }
        /// <summary>
        /// Reads Code from an IEldaRiaMotorDrive, such as the object returned by
        /// ReadResultMotorDrive, and returns it typed as object.
        /// </summary>
        internal static object ReadMotorDriveCode(object instance)
        {
            return ((IEldaRiaMotorDrive)instance).Code;
        }
        /// <summary>
        /// Reads require the concrete EldaRiaElectricalComponentSpecifications, while the matching
        /// writes accept any IEldaRiaElectricalComponentSpecifications. An interface-only
        /// implementation can be written but not read through these helpers.
        /// </summary>
        internal static double ReadMaxPower(object instance)
        {
            return ((EldaRiaElectricalComponentSpecifications)instance).MaxPower;
        }
        internal static void WriteMaxPower(object instance, double value)
        {
            ((IEldaRiaElectricalComponentSpecifications)instance).MaxPower = value;
        }
        /// <summary>
        /// The value is cast to string. A non-string value throws InvalidCastException, and null is
        /// stored as null.
        /// </summary>
        internal static void WriteVoltage(object instance, object value)
        {
            ((IEldaRiaElectricalComponentSpecifications)instance).Voltage = (string)value;
        }
        internal static double ReadMaxAmp(object instance)
        {
            return ((EldaRiaElectricalComponentSpecifications)instance).MaxAmp;
        }
        internal static void WriteMaxAmp(object instance, double value)
        {
            ((IEldaRiaElectricalComponentSpecifications)instance).MaxAmp = value;
        }
        /// <summary>
        /// Returns Voltage as object from the concrete specifications class. The matching setter,
        /// WriteVoltage, goes through the interface.
        /// </summary>
        internal static object ReadVoltage(object instance)
        {
            return ((EldaRiaElectricalComponentSpecifications)instance).Voltage;
        }
        /// <summary>
        /// The rotor speed parameter is a float, not a double. A double argument needs an explicit
        /// conversion at the call site, which can lose precision.
        /// </summary>
        internal static void WriteRotorRpm(object instance, float value)
        {
            ((EldaRiaResultConfiguration)instance).RotorRpm = value;
        }
        /// <summary>
        /// The value must be a System.Globalization.CultureInfo, and it is set on the concrete
        /// DorviRixInputPriceConfiguration.
        /// </summary>
        internal static void WriteCurrencyCulture(object instance, object value)
        {
            ((DorviRixInputPriceConfiguration)instance).CurrencyCultureInfo = (System.Globalization.CultureInfo)value;
        }
        /// <summary>
        /// Sets the price configuration on the input data. ReadPriceConfiguration returns the same
        /// property as object.
        /// </summary>
        internal static void  WritePriceConfiguration(object instance, object value)
        {
            ((DorviRixInputData)instance).PriceConfiguration = (IDorviRixInputPriceConfiguration)value;
        }
        internal static void WritePriceInfo(object instance, object value)
        {
            ((DorviRixResultData)instance).PriceInfo = (DorviRixResultPriceInfo)value;
        }
        internal static object ReadPriceConfiguration(object instance)
        {
            return ((DorviRixInputData)instance).PriceConfiguration;
        }
        /// <summary>
        /// Returns the message code of a DorviRixOperationMessage. LookupMessageText goes the other
        /// direction, from a code to a message.
        /// </summary>
        internal static DorviRixMessageCode ReadOperationMessageCode(object instance)
        {
            return ((DorviRixOperationMessage)instance).Code;
        }
        /// <summary>
        /// Adds the message through DorviRixResultData.AddMessage instead of assigning a property.
        /// Any bookkeeping that AddMessage does therefore applies here as well.
        /// </summary>
        internal static void AppendOperationMessage(object instance, object value)
        {
            ((DorviRixResultData)instance).AddMessage((DorviRixOperationMessage)value);
        }
        internal static object ReadPriceInfo(object instance)
        {
            return ((DorviRixResultData)instance).PriceInfo;
        }
        /// <summary>
        /// Reads TotalPrice from a Pricing.PriceItem. WriteBasePrice and WriteTotalWeight store
        /// values on the price info and the result data respectively.
        /// </summary>
        internal static double ReadTotalPriceValue(object instance)
        {
            return ((Pricing.PriceItem)instance).TotalPrice;
        }
        /// <summary>
        /// Sets BasePrice on a DorviRixResultPriceInfo, the object that WritePriceInfo attaches to
        /// the result data.
        /// </summary>
        internal static void WriteBasePrice(object instance, double value)
        {
            ((DorviRixResultPriceInfo)instance).BasePrice = value;
        }
        /// <summary>
        /// GetWeight returns the summed weight of the price item's lines, as the licence provider
        /// filled them; ReadTotalPriceValue reads the stored total price.
        /// </summary>
        internal static double ReadPriceItemWeight(object instance)
        {
            return ((Pricing.PriceItem)instance).GetWeight();
        }
        internal static void WriteTotalWeight(object instance, double value)
        {
            ((DorviRixResultData)instance).TotalWeight = value;
        }
        /// <summary>
        /// Reads PriceConfirmationNeeded from the input configuration interface and returns the
        /// stored flag directly.
        /// </summary>
        internal static bool ReadPriceConfirmationNeeded(object instance)
        {
            return ((IEldaRiaInputConfiguration)instance).PriceConfirmationNeeded;
        }
        /// <summary>
        /// The value must be a DorviRixLicenseInfo. It is assigned to the result data's LicenseInfo
        /// property.
        /// </summary>
        internal static void WriteLicenseInfo(object instance, object value)
        {
            ((DorviRixResultData)instance).LicenseInfo = (DorviRixLicenseInfo)value;
        }
        /// <summary>
        /// The message is looked up by message code alone, and the result comes back as object, so
        /// callers must cast it to DorviRixOperationMessage.
        /// </summary>
        internal static object LookupMessageText(DorviRixMessageCode code)
        {
            return RotaryHeatExchange.Messages.OperationMessages.FindMessage(code);
        }
        /// <summary>
        /// Returns IsError from the result data. The helper computes nothing; the stored flag is
        /// passed through.
        /// </summary>
        internal static bool ReadIsError(object instance)
        {
            return ((DorviRixResultData)instance).IsError;
        }
        internal static double ReadSupplyVelocityFace(object instance)
        {
            return ((DorviRixResultData)instance).S_VelocityFace;
        }
        /// <summary>
        /// Reads PressureDifference from the input data, not from a result.
        /// </summary>
        internal static double ReadPressureDifference(object instance)
        {
            return ((DorviRixInputData)instance).PressureDifference;
        }
        /// <summary>
        /// Writes the OACF value on the result data as given. No check or conversion is applied.
        /// </summary>
        internal static void WriteOacf(object instance, double value)
        {
            ((DorviRixResultData)instance).OACF = value;
        }
        /// <summary>
        /// The RheologyReading accessors that follow read standard and actual airflow, the matching
        /// face velocities and the massflow from one measurement reading. The WriteSupply and
        /// WriteExhaust setters then copy these values onto the result data.
        /// </summary>
        internal static double ReadVelocityFaceStandardAirflow(object instance)
        {
            return ((DorviRixMeasurements.RheologyReading)instance).VelocityFaceStandardAirflow;
        }
        internal static void WriteSupplyVelocityStandardAirflow(object instance, double value)
        {
            ((DorviRixResultData)instance).S_VelocityFaceStandardAirflow = value;
        }
        internal static double ReadVelocityFaceActualAirflow(object instance)
        {
            return ((DorviRixMeasurements.RheologyReading)instance).VelocityFaceActualAirflow;
        }
        internal static void WriteSupplyVelocityActualAirflow(object instance, double value)
        {
            ((DorviRixResultData)instance).S_VelocityFaceActualAirflow = value;
        }
        internal static void WriteSupplyMassflow(object instance, double value)
        {
            ((DorviRixInputData)instance).S_Massflow = value;
        }
        internal static void WriteExhaustVelocityStandardAirflow(object instance, double value)
        {
            ((DorviRixResultData)instance).E_VelocityFaceStandardAirflow = value;
        }
        internal static void WriteExhaustMassflow(object instance, double value)
        {
            ((DorviRixInputData)instance).E_Massflow = value;
        }
        internal static void WriteSupplyVelocityFace(object instance, double value)
        {
            ((DorviRixResultData)instance).S_VelocityFace = value;
        }
        internal static void WriteSupplyTemperatureEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).S_TemperatureEfficiency = value;
        }
        internal static double ReadStandardAirflow(object instance)
        {
            return ((DorviRixMeasurements.RheologyReading)instance).StandardAirflow;
        }
        internal static double ReadActualAirflow(object instance)
        {
            return ((DorviRixMeasurements.RheologyReading)instance).ActualAirflow;
        }
        internal static double ReadMassflow(object instance)
        {
            return ((DorviRixMeasurements.RheologyReading)instance).Massflow;
        }
        /// <summary>
        /// Calls GetAirExchangeVolumeFlow on the airflow calculator each time this helper runs.
        /// Nothing is cached here.
        /// </summary>
        internal static double ReadSupplyAeActualAirflow(object instance)
        {
            return ((AirflowCalculations.AirflowCalculator)instance).GetAirExchangeVolumeFlow();
        }
        /// <summary>
        /// The exhaust counterpart of ReadSupplyAeActualAirflow. Its result can be stored with
        /// WriteExhaustAeActualAirflow.
        /// </summary>
        internal static double ReadExhaustAeActualAirflow(object instance)
        {
            return ((AirflowCalculations.AirflowCalculator)instance).GetExhaustAirExchangeVolumeFlow();
        }
        internal static void WriteExhaustAeActualAirflow(object instance, double value)
        {
            ((DorviRixResultData)instance).E_AE_ActualAirflow = value;
        }
        /// <summary>
        /// Sets the season enum on the input data. Nothing else in the input changes as a result.
        /// </summary>
        internal static void WriteSeason(object instance, DorviRixSeason value)
        {
            ((DorviRixInputData)instance).Season = value;
        }
        internal static void WriteSupplyRelativeHumidity(object instance, double value)
        {
            ((DorviRixInputData)instance).S_RelativeHumidity = value;
        }
        /// <summary>
        /// Writes the IsEN308 flag on the input. The EN308 temperature efficiency is a separate
        /// result property, set by the method below.
        /// </summary>
        internal static void WriteIsEn308Flag(object instance, bool value)
        {
            ((DorviRixInputData)instance).IsEN308 = value;
        }
        internal static void WriteEn308TemperatureEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).EN308TemperatureEfficiency = value;
        }
        internal static bool ReadStandardAirflowFlag(object instance)
        {
            return ((DorviRixInputData)instance).UseStandardAirflow;
        }
        /// <summary>
        /// Each of these three methods invokes a calculation on the airflow calculator at call time
        /// and returns the result as object. The caller casts the result to the type the calculator
        /// actually returns.
        /// </summary>
        internal static object ReadSupplyFromStandardAirflow(object instance)
        {
            return ((AirflowCalculations.AirflowCalculator)instance).CalculateSupplyFromStandardAirflow();
        }
        internal static object ReadExhaustFromStandardAirflow(object instance)
        {
            return ((AirflowCalculations.AirflowCalculator)instance).CalculateExhaustFromStandardAirflow();
        }
        internal static object ReadExhaustFromActualAirflow(object instance)
        {
            return ((AirflowCalculations.AirflowCalculator)instance).CalculateExhaustFromActualAirflow();
        }
        /// <summary>
        /// Calls the GetProductCodePrefix extension on any enum value and returns the result as
        /// object. No instance cast is involved.
        /// </summary>
        internal static object ReadProductCodePrefix(Enum type)
        {
            return type.GetProductCodePrefix();
        }
        /// <summary>
        /// Casing type, arrangement type, larger-purge, unassembled and duct-mounting flags are all
        /// read through IEldaRiaInputCasingConfiguration. The sectorized flag is read from the
        /// wheel configuration instead.
        /// </summary>
        internal static DorviRixCasingType ReadCasingType(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).CasingType;
        }
        internal static DorviRixArrangementType ReadArrangementType(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).ArrangementType;
        }
        /// <summary>
        /// Like ReadMotorDriveConfig, but this one casts to the concrete EldaRiaInputConfiguration
        /// class rather than the interface.
        /// </summary>
        internal static object ReadInputMotorDriveConfig(object instance)
        {
            return ((EldaRiaInputConfiguration)instance).MotorDrive;
        }
        internal static DorviRixMotorDriveMountingSide ReadMotorDriveMountingSide(object instance)
        {
            return ((IEldaRiaInputMotorDriveConfiguration)instance).DorviRixMotorDriveMountingSide;
        }
        internal static bool ReadLargerPurgeFlag(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).WithLargerPurge;
        }
        internal static bool ReadSectorizedFlag(object instance)
        {
            return ((IEldaRiaInputWheelConfiguration)instance).IsSectorized;
        }
        internal static bool ReadUnassembledFlag(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).IsUnassembled;
        }
        internal static bool ReadDuctMountingFlag(object instance)
        {
            return ((IEldaRiaInputCasingConfiguration)instance).ForDuctMounting;
        }

        /// <summary>
        /// Routes to the calculator's own RaiseExceptionCaught instance method, unlike
        /// RaiseExceptionCaught above, which invokes a handler delegate directly. The first
        /// argument must be a DorviRixCalculator.
        /// </summary>
        internal static void HandleExceptionCaught(object calculator, object args)
        {
            ((DorviRixCalculator)calculator).RaiseExceptionCaught((ExceptionCatchedEventArgs)args);
        }
        /// <summary>
        /// Same routing for barometric pressure changes. The args object is cast to
        /// BarometricPressureChangedEventArgs before the calculator method is called.
        /// </summary>
        internal static void HandleBarometricPressureChanged(object calculator, object args)
        {
            ((DorviRixCalculator)calculator).RaiseBarometricPressureChanged((BarometricPressureChangedEventArgs)args);
        }

        internal static double ReadSupplyTemperature(object instance)
        {
            return ((DorviRixInputData)instance).S_Temperature;
        }
        internal static double ReadBarometricPressure(object instance)
        {
            return ((DorviRixInputData)instance).BarometricPressure;
        }
        internal static double ReadExhaustTemperature(object instance)
        {
            return ((DorviRixInputData)instance).E_Temperature;
        }
        /// <summary>
        /// Returns ValueH from EnergyModels.EnergyValues. WriteDerivedValueA and WriteDerivedValueB
        /// further down set ValueA and ValueB on the same type.
        /// </summary>
        internal static double ReadExhaustEfficiencyFactor(object instance)
        {
            return ((EnergyModels.EnergyValues)instance).ValueH;
        }
        internal static double ReadExhaustTemperatureEfficiency(object instance)
        {
            return ((DorviRixResultData)instance).E_TemperatureEfficiency;
        }
        /// <summary>
        /// The after-exchange and before-exchange temperature, enthalpy, humidity, condensation and
        /// heat-recovery setters below each assign one result property. None of them checks or
        /// derives the value.
        /// </summary>
        internal static void WriteExhaustAeTemperature(object instance, double value)
        {
            ((DorviRixResultData)instance).E_AE_Temperature = value;
        }
        internal static void WriteSupplyBeEnthalpy(object instance, double value)
        {
            ((DorviRixResultData)instance).S_BE_Enthalpy = value;
        }
        internal static void WriteExhaustBeEnthalpy(object instance, double value)
        {
            ((DorviRixResultData)instance).E_BE_Enthalpy = value;
        }
        internal static double ReadSupplyAeTemperature(object instance)
        {
            return ((DorviRixResultData)instance).S_AE_Temperature;
        }
        internal static void WriteSupplyAeEnthalpy(object instance, double value)
        {
            ((DorviRixResultData)instance).S_AE_Enthalpy = value;
        }
        internal static double ReadExhaustAeTemperature(object instance)
        {
            return ((DorviRixResultData)instance).E_AE_Temperature;
        }
        internal static void WriteExhaustEnthalpyEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).E_EnthalpyEfficiency = value;
        }
        internal static void WriteExhaustAeWaterContent(object instance, double value)
        {
            ((DorviRixResultData)instance).E_AE_WaterContent = value;
        }
        internal static void WriteSupplyAeRelativeHumidity(object instance, double value)
        {
            ((DorviRixResultData)instance).S_AE_RelativeHumidity = value;
        }
        internal static void WriteExhaustAeRelativeHumidity(object instance, double value)
        {
            ((DorviRixResultData)instance).E_AE_RelativeHumidity = value;
        }
        internal static void WriteSupplyCondensation(object instance, double value)
        {
            ((DorviRixResultData)instance).S_Condensation = value;
        }
        internal static void WriteExhaustCondensation(object instance, double value)
        {
            ((DorviRixResultData)instance).E_Condensation = value;
        }
        internal static void WriteSupplyHrSensible(object instance, double value)
        {
            ((DorviRixResultData)instance).S_HR_Sensible = value;
        }
        internal static void WriteSupplyHrTotal(object instance, double value)
        {
            ((DorviRixResultData)instance).S_HR_Total = value;
        }
        /// <summary>
        /// Getters for S_HR_Total and S_HR_Sensible read back what WriteSupplyHrTotal and
        /// WriteSupplyHrSensible stored. A latent value could be derived from the two readings, but
        /// this class does not derive it.
        /// </summary>
        internal static double ReadSupplyHrTotal(object instance)
        {
            return ((DorviRixResultData)instance).S_HR_Total;
        }

        internal static double ReadSupplyHrSensible(object instance)
        {
            return ((DorviRixResultData)instance).S_HR_Sensible;
        }
        internal static void WriteSupplyHrLatent(object instance, double value)
        {
            ((DorviRixResultData)instance).S_HR_Latent = value;
        }
        internal static void WriteExhaustHrSensible(object instance, double value)
        {
            ((DorviRixResultData)instance).E_HR_Sensible = value;
        }
        internal static void WriteExhaustHrLatent(object instance, double value)
        {
            ((DorviRixResultData)instance).E_HR_Latent = value;
        }
        /// <summary>
        /// List.ToArray returns a new array, so messages added to the list afterwards do not appear
        /// in it. The message objects themselves are shared between the list and the array.
        /// </summary>
        internal static object ConvertMessagesToArray(object instance)
        {
            return ((List<DorviRixOperationMessage>)instance).ToArray();
        }

        /// <summary>
        /// Writes ValueA on the energy values. The name calls it derived, but the value is assigned
        /// exactly as passed in.
        /// </summary>
        internal static void WriteDerivedValueA(object instance, double value)
        {
            ((EnergyModels.EnergyValues)instance).ValueA = value;
        }

        internal static void WriteDerivedValueB(object instance, double value)
        {
            ((EnergyModels.EnergyValues)instance).ValueB = value;
        }

        /// <summary>
        /// Setter paired with ReadExhaustTemperatureEfficiency. It writes E_TemperatureEfficiency
        /// on the result data.
        /// </summary>
        internal static void WriteExhaustTemperatureEfficiency(object instance, double value)
        {
            ((DorviRixResultData)instance).E_TemperatureEfficiency = value;
        }
    }
}
