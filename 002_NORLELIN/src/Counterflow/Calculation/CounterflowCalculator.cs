/*
 * Sizes a counterflow plate heat exchanger and works out its airflow, pressure-drop, efficiency,
 * condensation, energy-class, description-code and price results. Public Calculate uses reflection
 * to convert the caller's values into SI units. It then runs the ordered pipeline in
 * CalculateResult on a working copy: validation, bypass, block split, dampers and psychrometrics.
 * Finally it converts the result back into the caller's units as physical quantities. The
 * barometric pressure held in currentBarometricPressure feeds the density, humidity and saturation
 * formulas, so ChangeBarometricPressure changes all later results. Problems are reported as
 * message codes on OnMessageSent; most helpers catch their own exceptions, raise
 * OnExceptionCatched and return zero.
 */
namespace Counterflow.Calculation
{
    using CounterflowBypass;
    using CounterflowCatalog;
    using CounterflowMessages;
    using FENLANIX.Component.PhysicalQuantities.Abstract;
    using Lookup;
    using Counterflow.Models;
    using NORLELIN.Abstracts;
    using NORLELIN.Abstracts.Entities;
    using NORLELIN.Entities;
    using NORLELIN.Entities.Attributes;
    using NORLELIN.Entities.EventArgs;
    using NORLELIN.Entities.Internal;
    using NORLELIN.Enums;
    using FENLANIX.Component.PhysicalQuantities.Entities;
    using FENLANIX.Component.PhysicalQuantities.Enums;
    using NORLELIN.Results;
    using Pricing;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The COM attributes name ICounterflowCalculator as the event source interface and suppress an
    /// automatic class interface, so COM clients reach the class only through the interfaces it
    /// implements.
    /// </summary>
    [ComSourceInterfaces(typeof(ICounterflowCalculator))]
    [Guid("9C3D6760-AC88-4CC7-B277-7EA81141F1FA")]
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class CounterflowCalculator : ICounterflowCalculator, IDisposable
    {
        /// <summary>
        /// One unit provider serves two roles: it converts values, and it reports units. Get with a
        /// quantity type returns the caller's current unit, and Get with
        /// PhysicalQuantitiesSystem.SI returns the internal unit.
        /// </summary>
        private readonly IPhysicalQuantityFactory physicalQuantities;
        private readonly CounterflowMessageRegistry messageRegistry;
        /// <summary>
        /// Pressure in pascals, set to 101325 by the constructor. After construction only
        /// ChangeBarometricPressure writes it, and only with whole-pascal values between 36930 and
        /// 108257.
        /// </summary>
        private double currentBarometricPressure;
        /// <summary>
        /// Created in the constructor. The LicenseProvider property creates another one only if
        /// this is null.
        /// </summary>
        private NORLELIN.Helper.LicenseProvider licenseProvider;
        /// <summary>
        /// Models are looked up here by Name equal to the input's ModelName when the input carries
        /// no model.
        /// </summary>
        private readonly ModelCatalog modelCatalog;

        #region Methods

        /// <summary>
        /// Decides the bypass width and its pressure drop, and shrinks input.Width (millimetres) by
        /// the space the bypass takes. A MANUAL bypass keeps the requested width after range
        /// checks. Any other non-WITHOUT type widens the bypass in 2 mm steps until the supply
        /// pressure drop is no longer clearly below the bypass drop. bypassConfiguration stays null
        /// when there is no bypass. input is passed by ref because its bypass configuration object
        /// can be replaced.
        /// </summary>
        private NordeVexOperationMessage ConfigureBypass(ref NordeVexInputData input, out CounterflowBypassConfiguration bypassConfiguration)
        {
            // This is the caller's length unit. It is used to show limits and to read the bypass
            // widths, which are held in that unit.
            string lengthUnit = physicalQuantities.Get(PhysicalQuantityType.LENGTH);
            bypassConfiguration = null;
            NordeVexInputBypassConfiguration inputBypassConfiguration = input.InputBypassConfiguration;
            // A missing configuration counts as no bypass: the width is left untouched and
            // bypassConfiguration stays null.
            if ((inputBypassConfiguration == null) || inputBypassConfiguration.Type.Equals(BypassType.WITHOUT))
            {
                return new NordeVexOperationMessage();
            }
            // Above 2500 mm the bypass is forced into position C. The configuration is rebuilt
            // rather than edited, keeping type, fixed flag, width and dampers, and a notice with
            // the limit in the caller's unit is published.
            if (input.Width > 2500.0)
            {
                if (!inputBypassConfiguration.Position.Equals(BypassPosition.C))
                {
                    input.InputBypassConfiguration = new NordeVexInputBypassConfiguration(inputBypassConfiguration.Type, BypassPosition.C, inputBypassConfiguration.IsFixed, inputBypassConfiguration.InitialWidth, inputBypassConfiguration.GetDampers());
                    inputBypassConfiguration = input.InputBypassConfiguration;
                    PhysicalQuantity widthLimit = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Millimeter, lengthUnit, 2500.0, PhysicalQuantityType.UNDEFINED);
                    SendMessage(MessageCode.CEC_MESSAGE_CODE_12, new object[] { widthLimit.ToString(4) });
                }
            }
            // Below 500 mm a position C bypass is moved to position A in the same way. The two
            // width tests cannot both apply, so at most one rebuild happens.
            if (input.Width < 500.0)
            {
                if (inputBypassConfiguration.Position.Equals(BypassPosition.C))
                {
                    input.InputBypassConfiguration = new NordeVexInputBypassConfiguration(inputBypassConfiguration.Type, BypassPosition.A, inputBypassConfiguration.IsFixed, inputBypassConfiguration.InitialWidth, inputBypassConfiguration.GetDampers());
                    inputBypassConfiguration = input.InputBypassConfiguration;
                    PhysicalQuantity widthLimit = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Millimeter, lengthUnit, 500.0, PhysicalQuantityType.UNDEFINED);
                    SendMessage(MessageCode.CEC_MESSAGE_CODE_13, new object[] { widthLimit.ToString(4) });
                }
            }
            // Both widths are converted from the caller's length unit to millimetres and rounded
            // to whole millimetres before any comparison, so 0.3 m becomes 300.
            double initialWidth = physicalQuantities.ConvertToPhysicalQuantity(lengthUnit, physicalQuantities.Millimeter, inputBypassConfiguration.InitialWidth, PhysicalQuantityType.UNDEFINED).Round(0);
            double minimumBypassWidth = physicalQuantities.ConvertToPhysicalQuantity(lengthUnit, physicalQuantities.Millimeter, input.GetExtraInput().MinimumBypassWidth.Value, PhysicalQuantityType.UNDEFINED).Round(0);
            // A MANUAL bypass keeps its requested width, which must lie between the model's
            // minimum bypass width and 1000 mm.
            if (inputBypassConfiguration.Type.Equals(BypassType.MANUAL))
            {
                if (initialWidth < minimumBypassWidth)
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_13, new object[] { input.GetExtraInput().MinimumBypassWidth.ToString(4) });
                }
                // 1000 mm is the fixed upper bound for a manual bypass width after conversion.
                if (initialWidth > 1000.0)
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_19, new object[] { input.GetExtraInput().MaximumBypassWidth.ToString(4) });
                }
                // The exchanger keeps what is left. For example, a 1500.4 mm input with a 300 mm
                // bypass rounds to 1500 and leaves 1200 mm.
                input.Width = Math.Round(input.Width, 0) - initialWidth;
                double unscaledWidth = input.Width;
                // The width is scaled by coefficient G only around the bypass drop call and
                // restored right after, so the minimum-width check and the later steps see the
                // unscaled width.
                input.Width = input.Width * input.GetExtraInput().GetCoefficientG();
                double bypassPressureDrop = CalculateBypassPressureDrop(initialWidth, ref input);
                input.Width = unscaledWidth;
                // The minimum is checked against the remaining exchanger width, not the total
                // entered.
                if (input.Width < input.GetExtraInput().GetMinimumWidth())
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_6, new object[] { input.GetExtraInput().MinimumWidth.ToString(4) });
                }
                bypassConfiguration = new CounterflowBypassConfiguration(physicalQuantities, inputBypassConfiguration.Type, inputBypassConfiguration.Position, inputBypassConfiguration.IsFixed, initialWidth, bypassPressureDrop);
                return NordeVexOperationMessage.CreateEmpty();
            }
            else
            {
                // Automatic sizing: the bypass starts narrow and grows 2 mm at a time, each step
                // taken from the exchanger width, until the two pressure drops meet.
                double bypassPressureDrop = 0.0;
                // With dampers the search starts at 50 mm and is topped up after the loop. Without
                // dampers it starts at the model's minimum bypass width.
                double bypassWidth = input.IncludeDampers ? 50.0 : minimumBypassWidth;
                input.Width -= bypassWidth;
                bool keepWidening = true;
                while (keepWidening)
                {
                    double unscaledWidth = input.Width;
                    input.Width *= input.GetExtraInput().GetCoefficientG();
                    // Both drops are rounded to whole pascals and their ratio to two decimals. The
                    // loop goes on while supply < bypass and the ratio is at most 0.99: 80 Pa
                    // against 120 Pa (0.67) widens, 99 against 100 (0.99) still widens, and 100
                    // against 100 stops. A wider bypass lowers its velocity and drop, while a
                    // narrower exchanger raises the supply drop.
                    double supplyPressureDrop = Math.Round(CalculatePressureDrop(input, ExchangerSide.Supply));
                    bypassPressureDrop = Math.Round(CalculateBypassPressureDrop(bypassWidth, ref input));
                    double dropRatio = Math.Round(supplyPressureDrop / bypassPressureDrop, 2);
                    keepWidening = ((supplyPressureDrop < bypassPressureDrop) && (dropRatio <= 0.99));
                    // Restoring the unscaled width before stepping keeps the 2 mm moves on the
                    // real width rather than the G-scaled one.
                    input.Width = unscaledWidth;
                    if (keepWidening)
                    {
                        input.Width -= 2.0;
                        bypassWidth += 2.0;
                    }
                }
                // With dampers the bypass gets 35 mm more, but never less than the model minimum.
                // A loop result of 80 mm with a 150 mm minimum gives 115, which is below the
                // minimum, so the bypass becomes 150 and the exchanger loses another 70 mm.
                if (input.IncludeDampers)
                {
                    double widthWithDampers = bypassWidth + 35.0;
                    if (widthWithDampers > minimumBypassWidth)
                    {
                        bypassWidth = widthWithDampers;
                        input.Width -= 35.0;
                    }
                    else
                    {
                        input.Width -= minimumBypassWidth - bypassWidth;
                        bypassWidth = minimumBypassWidth;
                    }
                }
                // The chosen width, in millimetres, is written back on the input's configuration.
                // The exchanger's minimum width is not checked on this path;
                // CalculateHeatExchangerDimensions checks it next.
                input.InputBypassConfiguration.InitialWidth = bypassWidth;
                bypassConfiguration = new CounterflowBypassConfiguration(physicalQuantities, inputBypassConfiguration.Type, inputBypassConfiguration.Position, inputBypassConfiguration.IsFixed, bypassWidth, bypassPressureDrop);
                return new NordeVexOperationMessage();
            }
        }

        /// <summary>
        /// Runs ConfigureBypass and stores its configuration on the result, null when there is no
        /// bypass. CalculateHeatExchangerDimensions and ConfigureDampers read it from there.
        /// </summary>
        private NordeVexOperationMessage ApplyBypassConfiguration(ref NordeVexInputData input, ref NordeVexResultData resultData)
        {
            CounterflowBypassConfiguration bypassConfiguration;
            NordeVexOperationMessage result = ConfigureBypass(ref input, out bypassConfiguration);
            resultData.ResultBypassConfiguration = bypassConfiguration;
            return result;
        }

        /// <summary>
        /// Estimates the bypass pressure drop in pascals as a loss factor times the dynamic
        /// pressure of the supply air through a channel of the model's inner width (without
        /// dampers) by bypassWidth, both in millimetres. It reads S_Airflow and S_Temperature but
        /// not input.Width. Example at 101325 Pa and 20 °C: 3600 m³/h through 500 mm × 200 mm is 10
        /// m/s, so 100 × 1.2011 / 2 × 1.45 ≈ 87.1 Pa without dampers.
        /// </summary>
        private double CalculateBypassPressureDrop(double bypassWidth, ref NordeVexInputData input)
        {
            // Dampers raise the loss factor from 1.45 to 1.8.
            double lossFactor = input.IncludeDampers ? 1.8 : 1.45;
            double pressureHpa = currentBarometricPressure / 100.0;
            double temperatureKelvin = 273.15 + input.S_Temperature;
            // Ideal-gas density with 287 J/(kg·K), times a small pressure-dependent reduction. At
            // 101325 Pa and 293.15 K this gives 1.2043 × (1 − 0.0027) ≈ 1.2011 kg/m³.
            double airDensity = (pressureHpa * 100.0) / (287.0 * temperatureKelvin) * (1.0 - (274.0036 / pressureHpa) / 100.0);
            CounterflowModels.CounterflowDimensions dimensions = input.GetExtraInput().WithoutDamperConfiguration();
            // The airflow in m³/h is turned into m³/s and divided by the area in m². A zero width
            // gives an infinite velocity, not an exception, because this is double division.
            double velocity = input.S_Airflow / 3600.0 / ((dimensions.GetInnerWidth() / 1000.0) * (bypassWidth / 1000.0));
            double result = ((velocity * velocity) * airDensity / 2.0) * lossFactor;
            return result;
        }

        /// <summary>
        /// Returns one side's pressure drop in pascals at input.Width. Plate distance PD_3 uses
        /// face velocity and a sixth-order polynomial. Other distances use channel velocity and the
        /// power law A × 30 × v^1.4. The result is scaled by coefficient C (PD_3) or B, then
        /// corrected for the pressure difference between the streams: raised on supply, lowered on
        /// exhaust. Exceptions are reported and give 0.
        /// </summary>
        private double CalculatePressureDrop(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool flag = true;
                bool isSupply = side.Equals(ExchangerSide.Supply);
                bool isPD3mm = input.PlatesDistance.Equals(PlatesDistance.PD_3);
                double airflow = isSupply ? input.S_Airflow : input.E_Airflow;
                double temperature = isSupply ? input.S_Temperature : input.E_Temperature;
                double relativeHumidity = isSupply ? input.S_RelativeHumidity : input.E_RelativeHumidity;
                // The velocity is rounded to three decimals before either formula is applied.
                double velocity = isPD3mm ? Math.Round(CalculateFaceVelocity(airflow, relativeHumidity, temperature, input.GetExtraInput(), input.Width), 3) : Math.Round(CalculateChannelVelocity(airflow, relativeHumidity, temperature, input.GetExtraInput(), input.Width), 3);
                double pressureDrop = 0.0;
                if (isPD3mm)
                {
                    // Only PD_3 sets this polynomial. For other distances pressureDrop stays 0,
                    // and the switch below falls back to the power law.
                    pressureDrop = ((((((0.9828 * Math.Pow(velocity, 6.0)) - (12.882 * Math.Pow(velocity, 5.0))) + (66.934 * Math.Pow(velocity, 4.0))) - (176.2 * Math.Pow(velocity, 3.0))) + ((260.34 * velocity) * velocity)) - (130.13 * velocity)) + 30.639;
                }
                if (flag)
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                // Power-law example: A = 1 and v = 2 m/s give 30 × 2^1.4 ≈ 79.2 Pa
                                // before coefficient B. A PD_3 polynomial that comes out exactly 0
                                // also falls back to this law.
                                pressureDrop = !pressureDrop.Equals(0.0) ? pressureDrop : ((input.GetExtraInput().GetCoefficientA() * 30.0) * Math.Pow(velocity, 1.4));
                                pressureDrop = isPD3mm ? (pressureDrop * input.GetExtraInput().GetCoefficientC()) : (pressureDrop * input.GetExtraInput().GetCoefficientB());
                                double correction = CalculatePressureDifferenceCorrection(input, ExchangerSide.Supply);
                                // The correction is a fraction. At +1000 Pa it is 0.0848, which
                                // turns 100 Pa into about 108.5 Pa.
                                return pressureDrop + (pressureDrop * correction);
                            }
                        case ExchangerSide.Exhaust:
                            {
                                pressureDrop = !pressureDrop.Equals(0.0) ? pressureDrop : ((input.GetExtraInput().GetCoefficientA() * 30.0) * Math.Pow(velocity, 1.4));
                                pressureDrop = isPD3mm ? (pressureDrop * input.GetExtraInput().GetCoefficientC()) : (pressureDrop * input.GetExtraInput().GetCoefficientB());
                                double correction = CalculatePressureDifferenceCorrection(input, ExchangerSide.Exhaust);
                                // At +1000 Pa the exhaust correction is 0.0927, so 100 Pa becomes
                                // about 90.7 Pa. A negative pressure difference flips the sign of
                                // the correction on both sides.
                                return pressureDrop - (pressureDrop * correction);
                            }
                    }
                }
                // Reached only for a side value that is neither Supply nor Exhaust.
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Finds the smallest whole airflow, in the SI airflow unit, whose supply pressure drop
        /// reaches input.RequiredPressureDrop. It starts at 100 and steps by 1, then runs the
        /// normal calculation at that airflow. Returns null when no pressure drop is required.
        /// </summary>
        private NordeVexMResultData CalculateForRequiredPressureDrop(NordeVexInputData input, out NordeVexOperationMessage message)
        {
            message = NordeVexOperationMessage.CreateEmpty();
            if (input.RequiredPressureDrop.Equals(0.0))
            {
                return null;
            }
            int airflow = 100;
            double pressureDrop = 0.0;
            // A converted copy keeps the search in SI units without touching input. The result
            // type is accepted by CalculatePressureDrop as input data.
            NordeVexResultData data = CreateResultData(input, true);
            // Both sides get the same airflow at each step. No upper bound is set: the loop stops
            // only when the supply drop reaches the target. data then holds the airflow that met
            // it, while the counter has moved one past.
            do
            {
                data.S_Airflow = airflow;
                data.E_Airflow = airflow;
                pressureDrop = CalculatePressureDrop(data, ExchangerSide.Supply);
                airflow++;
            }
            while (pressureDrop < input.RequiredPressureDrop);
            // The found airflow is converted from the SI unit back to the caller's unit, because
            // Calculate converts the input to SI again.
            input.S_Airflow = physicalQuantities.Convert(physicalQuantities.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI), physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), data.S_Airflow);
            input.E_Airflow = physicalQuantities.Convert(physicalQuantities.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI), physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), data.E_Airflow);
            // Clearing RequiredPressureDrop keeps CalculateInternal from sending the rerun back
            // here. Standard airflow is forced for the rerun.
            input.RequiredPressureDrop = 0.0;
            input.UseStandardAirflow = true;
            // This goes through the public Calculate, so events are raised even when the outer
            // call was made with raiseEvent false.
            NordeVexMResultData result = Calculate(input, out message);
            return result;
        }

        /// <summary>
        /// The limits below are fixed SI values converted into the caller's current unit on each
        /// read, so they follow unit changes. This one is −1700 Pa.
        /// </summary>
        public PhysicalQuantity MinimumPressureDifference
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), -1700.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity MaximumPressureDifference
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), 1700.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// The current barometric pressure, converted from pascals on each read.
        /// </summary>
        public PhysicalQuantity BarometricPressure
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), currentBarometricPressure, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// 101325 Pa. ChangeBarometricPressure compares against this to tell listeners whether the
        /// standard pressure is in use.
        /// </summary>
        public PhysicalQuantity StandardBarometricPressure
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), 101325.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// The same 108257 Pa upper bound that ChangeBarometricPressure enforces.
        /// </summary>
        public PhysicalQuantity MaximumBarometricPressure
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), 108257.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// The same 36930 Pa lower bound that ChangeBarometricPressure enforces.
        /// </summary>
        public PhysicalQuantity MinimumBarometricPressure
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), 36930.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// The −40 to 80 range matches the inlet temperature check in CalculateResult.
        /// </summary>
        public PhysicalQuantity MinimumTemperature
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Celsius, physicalQuantities.Get(PhysicalQuantityType.TEMPERATURE), -40.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity MaximumTemperature
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Celsius, physicalQuantities.Get(PhysicalQuantityType.TEMPERATURE), 80.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// 1 m³/h is the lower airflow bound that CalculateResult checks on both sides.
        /// </summary>
        public PhysicalQuantity MinimumAirflow
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.CubicMeterPerHour, physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), 1.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity MaximumAirflow
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.CubicMeterPerHour, physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), 100000.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// Matches the 10000 mm total-width limit that CalculateHeatExchangerDimensions checks.
        /// </summary>
        public PhysicalQuantity MaximumHeatExchangerTotalWidth
        {
            get
            {
                return physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Millimeter, physicalQuantities.Get(PhysicalQuantityType.LENGTH), 10000.0, PhysicalQuantityType.UNDEFINED);
            }
        }

        public ICounterflowModelsProvider ModelsProvider
        {
            get
            {
                return modelCatalog;
            }
        }

        /// <summary>
        /// Creates a provider only if the field is null. The constructor already sets one.
        /// </summary>
        public ICounterflowLicenceProvider LicenseProvider
        {
            get
            {
                if (licenseProvider == null)
                {
                    licenseProvider = new NORLELIN.Helper.LicenseProvider();
                }
                return licenseProvider;
            }
        }

        public IPhysicalQuantitiesProvider PhysicalQuantitiesProvider
        {
            get
            {
                return physicalQuantities;
            }
        }

        /// <summary>
        /// Raised once per successful calculation when events are enabled. It carries the caller's
        /// input object as passed, together with the result in the caller's units.
        /// </summary>
        public event CalculationCompletedEventHandler OnCalculationCompleted;

        /// <summary>
        /// The catch blocks of most helpers raise this and then return a neutral value such as 0. A
        /// calculation can therefore carry on after a failure and report zeros.
        /// </summary>
        public event ExceptionCatchedEventHandler OnExceptionCatched;

        /// <summary>
        /// PublishMessage raises this for every message except those with the NONE and UNREGISTERED
        /// codes.
        /// </summary>
        public event MessageSentEventHandler OnMessageSent;

        /// <summary>
        /// Raised only after ChangeBarometricPressure accepts a new value.
        /// </summary>
        public event BarometricPressureChangedEventHandler OnBarometricPressureChanged;

        /// <summary>
        /// The null-conditional invoke skips the call when no handler is attached. The same pattern
        /// is used by all four Raise methods.
        /// </summary>
        private void RaiseCalculationCompleted(CalculationCompletedEventArgs args)
        {
            OnCalculationCompleted?.Invoke(this, args);
        }

        private void RaiseExceptionCatched(ExceptionCatchedEventArgs args)
        {
            OnExceptionCatched?.Invoke(this, args);
        }

        private void RaiseMessageSent(MessageSentEventArgs args)
        {
            OnMessageSent?.Invoke(this, args);
        }

        private void RaiseBarometricPressureChanged(BarometricPressureChangedEventArgs args)
        {
            OnBarometricPressureChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Starts at the standard pressure of 101325 Pa. The model catalog is given the same unit
        /// provider instance.
        /// </summary>
        internal CounterflowCalculator()
        {
            currentBarometricPressure = 101325.0;
            messageRegistry = new CounterflowMessageRegistry();
            physicalQuantities = new FENLANIX.Component.PhysicalQuantities.PhysicalQuantitiesProvider();
            licenseProvider = new NORLELIN.Helper.LicenseProvider();
            modelCatalog = new ModelCatalog(physicalQuantities);
        }

        /// <summary>
        /// Converts an airflow in the caller's unit to a massflow in the caller's unit, going
        /// through m³/h and kg/h with the standard air density at the current barometric pressure.
        /// At 101325 Pa the density is about 1.2040 kg/m³, so 1000 m³/h gives about 1204 kg/h.
        /// </summary>
        public PhysicalQuantity ConvertAirlfowToMassflow(double airflow)
        {
            double amount = physicalQuantities.Convert(physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), physicalQuantities.CubicMeterPerHour, airflow);
            double massflow = amount * CalculateStandardAirDensity();
            return new PhysicalQuantity
            {
                Measure = physicalQuantities.Get(PhysicalQuantityType.MASSFLOW),
                Type = PhysicalQuantityType.MASSFLOW,
                Value = physicalQuantities.Convert(physicalQuantities.KilogramPerHour, physicalQuantities.Get(PhysicalQuantityType.MASSFLOW), massflow)
            };
        }

        /// <summary>
        /// Inverse of ConvertAirlfowToMassflow using the same density, so 1204 kg/h at 101325 Pa
        /// gives about 1000 m³/h.
        /// </summary>
        public PhysicalQuantity ConvertMassflowToAirlfow(double massflow)
        {
            double amount = physicalQuantities.Convert(physicalQuantities.Get(PhysicalQuantityType.MASSFLOW), physicalQuantities.KilogramPerHour, massflow);
            double airflow = amount / CalculateStandardAirDensity();
            return new PhysicalQuantity
            {
                Measure = physicalQuantities.Get(PhysicalQuantityType.AIRFLOW),
                Type = PhysicalQuantityType.AIRFLOW,
                Value = physicalQuantities.Convert(physicalQuantities.CubicMeterPerHour, physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), airflow)
            };
        }

        /// <summary>
        /// Takes a pressure in the caller's unit, converts it to pascals and truncates it to a
        /// whole number. A value outside 36930–108257 Pa publishes an error and leaves the stored
        /// pressure unchanged. An accepted value is stored and announced, flagged by whether it
        /// equals the standard pressure. Returns false on rejection or on an exception.
        /// </summary>
        public bool ChangeBarometricPressure(double barometricPressure)
        {
            try
            {
                // The int cast truncates before the range checks, so 101325.9 becomes 101325 and
                // 36929.9 becomes 36929, which is rejected.
                barometricPressure = (int)physicalQuantities.Convert(physicalQuantities.Get(PhysicalQuantityType.PRESSURE), physicalQuantities.Pascal, barometricPressure);
                if (barometricPressure < 36930.0)
                {
                    SendMessage(MessageCode.CEC_ERROR_CODE_4, new object[] { MinimumBarometricPressure.ToString(2) });
                    return false;
                }
                if (barometricPressure > 108257.0)
                {
                    SendMessage(MessageCode.CEC_ERROR_CODE_5, new object[] { MaximumBarometricPressure.ToString(2) });
                    return false;
                }
                currentBarometricPressure = barometricPressure;
                PhysicalQuantity pressure = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Pascal, physicalQuantities.Get(PhysicalQuantityType.PRESSURE), currentBarometricPressure, PhysicalQuantityType.UNDEFINED);
                bool equalStandard = pressure == StandardBarometricPressure;
                RaiseBarometricPressureChanged(new BarometricPressureChangedEventArgs(pressure, equalStandard));
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the exchanger dimensions for the input, running the calculation without events.
        /// If the calculation reports an error, the dimensions are instead built straight from the
        /// model, data.Width and the bypass configuration. A caller therefore still gets a size
        /// when the operating data are invalid.
        /// </summary>
        public ICounterflowExchangerDimensions GetExchangerPhysicalDimensions(NordeVexInputData data)
        {
            if (data.GetExtraInput() == null)
            {
                // SetExtraInput stores the found model on the caller's data, so later calls skip
                // the lookup.
                data.SetExtraInput(modelCatalog.GetModels().FirstOrDefault(f => f.Name.Equals(data.ModelName)));
                if (data.GetExtraInput() == null)
                {
                    SendMessage(MessageCode.CEC_ERROR_CODE_11, new object[0]);
                    return null;
                }
            }
            NordeVexMResultData measuredResult;
            NordeVexOperationMessage errorMessage;
            // raiseEvent false keeps this run silent, but an input with a required pressure drop
            // still goes through the public Calculate.
            measuredResult = CalculateInternal(data, out errorMessage, false);
            if ((errorMessage != null) && errorMessage.IsError)
            {
                CounterflowModels.CounterflowDimensions modelDimensions = data.GetExtraInput().WithDampersConfiguration(data.InputBypassConfiguration?.InputDampersConfiguration);
                return new NORLELIN.Dimensions.CounterflowDimensions(physicalQuantities, modelDimensions, data.Width, data.InputBypassConfiguration);
            }
            return measuredResult.HeatExchangerDimensions;
        }

        /// <summary>
        /// Convenience overload that discards the message. Events are raised.
        /// </summary>
        public NordeVexMResultData Calculate(NordeVexInputData input)
        {
            NordeVexOperationMessage message = null;
            return Calculate(input, out message);
        }

        /// <summary>
        /// Builds a new NordeVexResultData from every writable property that has a same-named
        /// property on input, matched by name only. With resetAll true, properties marked with
        /// PhysicalQuantityAttribute are converted from the caller's unit into SI, and they must
        /// hold a double or the cast throws. With resetAll false, values are copied unconverted. If
        /// no model is found in the extra input or the catalog, an error is published and null
        /// returned.
        /// </summary>
        private NordeVexResultData CreateResultData(NordeVexInputData input, bool resetAll = true)
        {
            NordeVexResultData reseter = new NordeVexResultData();
            PropertyInfo[] props = input.GetType().GetProperties();
            foreach (PropertyInfo p in reseter.GetType().GetProperties().Where(property => property.CanWrite))
            {
                PropertyInfo inputprop = props.FirstOrDefault(property => property.Name.Equals(p.Name));
                if (inputprop != null)
                {
                    object obj = inputprop.GetValue(input, null);
                    if (resetAll)
                    {
                        // The attribute is read from the target property on the result type, not
                        // from input.
                        PhysicalQuantityAttribute phC = p.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false).Cast<PhysicalQuantityAttribute>().FirstOrDefault();
                        if (phC != null)
                        {
                            string from = physicalQuantities.Get(phC.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                            string to = physicalQuantities.Get(phC.PhysicalQuantityType);
                            // Convert takes the source unit first (as in
                            // ConvertAirlfowToMassflow), so this converts from the caller's unit
                            // held in to into the SI unit held in from.
                            obj = physicalQuantities.Convert(to, from, (double)obj);
                        }
                    }
                    p.SetValue(reseter, obj, null);
                }
            }
            CounterflowModel model = input.GetExtraInput();
            if (model == null)
            {
                model = modelCatalog.GetModels().FirstOrDefault(f => f.Name.Equals(input.ModelName));
            }
            if (model == null)
            {
                SendMessage(MessageCode.CEC_ERROR_CODE_11, new object[0]);
                return null;
            }
            reseter.Model = model;
            return reseter;
        }

        /// <summary>
        /// Builds the caller-facing result. Each writable property of NordeVexMResultData takes the
        /// same-named value from data. Properties marked with PhysicalQuantityAttribute become
        /// PhysicalQuantity objects converted from SI into the caller's unit. A writable property
        /// without a counterpart on data throws; like any other failure, it is reported through
        /// OnExceptionCatched and null is returned.
        /// </summary>
        private NordeVexMResultData CreateMeasuredResult(NordeVexResultData data)
        {
            try
            {
                NordeVexMResultData measuredResult = new NordeVexMResultData();
                PropertyInfo[] properties = data.GetType().GetProperties();
                foreach (PropertyInfo p in measuredResult.GetType().GetProperties().Where(property => property.CanWrite))
                {
                    PropertyInfo propertyInfo = properties.FirstOrDefault(property => property.Name.Equals(p.Name));
                    if (propertyInfo == null)
                    {
                        // The exception text is assembled from two localized fragments around the
                        // property name.
                        throw new Exception(LocalizedStrings.GetString(4448) + p.Name + LocalizedStrings.GetString(4572));
                    }
                    object obj = propertyInfo.GetValue(data, null);
                    PhysicalQuantityAttribute phC = p.GetCustomAttributes(typeof(PhysicalQuantityAttribute), false).Cast<PhysicalQuantityAttribute>().FirstOrDefault();
                    if (phC != null)
                    {
                        string from = physicalQuantities.Get(phC.PhysicalQuantityType, PhysicalQuantitiesSystem.SI);
                        string to = physicalQuantities.Get(phC.PhysicalQuantityType);
                        obj = physicalQuantities.ConvertToPhysicalQuantity(from, to, (double)obj, phC.PhysicalQuantityType);
                    }
                    p.SetValue(measuredResult, obj, null);
                }
                return measuredResult;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return null;
            }
        }

        /// <summary>
        /// Public entry point that runs with events and message publishing switched on.
        /// </summary>
        public NordeVexMResultData Calculate(NordeVexInputData input, out NordeVexOperationMessage message)
        {
            return CalculateInternal(input, out message, true);
        }

        /// <summary>
        /// Runs one calculation. Inputs with a required pressure drop are redirected, and positive
        /// massflows on both sides replace the airflows. After CalculateResult, an error ends the
        /// call with null, and a face velocity above 5 m/s is turned into an error. Otherwise the
        /// completion event fires and the licence expiry is checked. raiseEvent decides only
        /// whether messages and the event are published; the out message is set either way.
        /// </summary>
        private NordeVexMResultData CalculateInternal(NordeVexInputData input, out NordeVexOperationMessage message, bool raiseEvent = false)
        {
            message = NordeVexOperationMessage.CreateEmpty();
            if (!input.RequiredPressureDrop.Equals(0.0))
            {
                return CalculateForRequiredPressureDrop(input, out message);
            }
            // Massflow takes priority only when both sides are given. The converted airflows are
            // in the caller's unit, as CreateResultData expects, and they overwrite the caller's
            // input values.
            if ((input.S_Massflow > 0.0) && (input.E_Massflow > 0.0))
            {
                PhysicalQuantity supplyAirflow = ConvertMassflowToAirlfow(input.S_Massflow);
                PhysicalQuantity exhaustAirflow = ConvertMassflowToAirlfow(input.E_Massflow);
                input.S_Airflow = supplyAirflow.Value;
                input.E_Airflow = exhaustAirflow.Value;
            }
            // The caller's input stays in the caller's units; resultData is the SI working copy
            // that CalculateResult fills.
            NordeVexResultData resultData = CreateResultData(input, true);
            NordeVexOperationMessage resultMessage = CalculateResult(ref resultData);
            // CalculateResult returns null after a caught exception. A null message or null
            // result data marks the generic failure.
            if ((resultMessage == null) || (resultData == null))
            {
                // The registry's message for error 1 is used directly, with no arguments.
                message = messageRegistry.GetOrCreateMessage(MessageCode.CEC_ERROR_CODE_1, new object[0]);
                if (raiseEvent)
                {
                    PublishMessage(message);
                }
                return null;
            }
            if (resultMessage != null)
            {
                message = resultMessage;
                // A message that is not an error, such as the empty message, lets the calculation
                // continue.
                if (resultMessage.IsError)
                {
                    return null;
                }
            }
            NordeVexMResultData measuredResult = CreateMeasuredResult(resultData);
            bool velocityTooHigh = false;
            // More than one block only produces a notice; it does not stop the calculation.
            if (resultData.HeatExchangerDimensions.BlocksCount > 1)
            {
                if (raiseEvent)
                {
                    SendMessage(MessageCode.CEC_MESSAGE_CODE_1, new object[0]);
                }
            }
            // Face velocities are held in m/s in the SI data. Above 5 m/s on either side, the
            // result is discarded and error 15 shows the limit in the caller's speed unit.
            if ((resultData.DS_VelocityFace > 5.0) || (resultData.DE_VelocityFace > 5.0))
            {
                velocityTooHigh = true;
                PhysicalQuantity maximumVelocity = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.MeterPerSecond, physicalQuantities.Get(PhysicalQuantityType.SPEED), 5.0, PhysicalQuantityType.UNDEFINED);
                message = messageRegistry.GetOrCreateMessage(MessageCode.CEC_ERROR_CODE_15, new object[] { maximumVelocity.ToString(2) });
                if (raiseEvent)
                {
                    PublishMessage(message);
                }
                // The measured result already built is dropped.
                return null;
            }
            if (raiseEvent)
            {
                // The event fires before the licence check, so listeners see the result even when
                // an expiry notice follows.
                RaiseCalculationCompleted(new CalculationCompletedEventArgs(input, measuredResult));
            }
            // The single & evaluates CheckLicenseExpiration even when raiseEvent is false. message
            // is therefore replaced by the licence-expiry result here, which is the empty message
            // unless the licence has expired or expires within 14 days.
            if (CheckLicenseExpiration(out message) & raiseEvent)
            {
                PublishMessage(message);
            }
            if (velocityTooHigh)
            {
                return null;
            }
            return measuredResult;
        }

        /// <summary>
        /// Returns true with message 11 when the licence has expired or expires within 14 days; the
        /// argument is the whole days left, truncated, so 3.7 days shows 3. Returns false when
        /// expiry is further away or no licence info is available.
        /// </summary>
        private bool CheckLicenseExpiration(out NordeVexOperationMessage messaggio)
        {
            messaggio = NordeVexOperationMessage.CreateEmpty();
            NordeVexOperationMessage licenseMessage;
            NordeVexLicenseInfo licenseInfo = LicenseProvider.Get(out licenseMessage);
            if (licenseInfo != null)
            {
                if (licenseInfo.IsExpired)
                {
                    messaggio = messageRegistry.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_11, new object[]
                     {
                         0
                     });
                    // An expired licence reports 0 days left.
                    return true;
                }
                TimeSpan timeSpan = TimeSpan.FromDays(14.0);
                TimeSpan timeSpan2 = licenseInfo.Expired - DateTime.UtcNow;
                if (timeSpan2 <= timeSpan)
                {
                    messaggio = messageRegistry.GetOrCreateMessage(MessageCode.CEC_MESSAGE_CODE_11, new object[]
                     {
                         timeSpan2.Days
                     });
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits the total width, rounded to whole millimetres, into blocks no wider than the
        /// model maximum, and stores the dimensions on resultData. A position C bypass instead gets
        /// two equal halves, or maximum-width blocks plus two equal end blocks. The method also
        /// scales input.Width by coefficient G for the steps that follow. Out-of-range widths
        /// return an error, and exceptions return a message built from the exception.
        /// </summary>
        internal NordeVexOperationMessage CalculateHeatExchangerDimensions(NordeVexInputData input, ref NordeVexResultData resultData)
        {
            try
            {
                double blockWidth = 0.0;
                int blockCount = 1;
                List<double> list = new List<double>();
                CounterflowBypassConfiguration resultBypassConfiguration = resultData.ResultBypassConfiguration;
                double widthCorrectionFactor = input.GetExtraInput().GetCoefficientG();
                // The bypass width is converted from the caller's length unit to millimetres and
                // rounded, or is 0 when there is no bypass.
                double bypassWidth = (resultBypassConfiguration != null) ? physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Get(PhysicalQuantityType.LENGTH), physicalQuantities.Millimeter, resultBypassConfiguration.Width.Value, PhysicalQuantityType.UNDEFINED).Round(0) : 0.0;
                double totalWidth = Math.Round(input.Width, 0);
                // The minimum is checked here for automatic bypasses as well, because
                // ConfigureBypass checks it only for manual ones.
                if (totalWidth < input.GetExtraInput().GetMinimumWidth())
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_6, new object[]
                     {
                         resultData.Model.MinimumWidth.ToString(4)
                     });
                }
                if (totalWidth > 10000.0)
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_18, new object[]
                     {
                         MaximumHeatExchangerTotalWidth.ToString(4)
                     });
                }
                int tolerance = 1;
                while (true)
                {
                    // With tolerance = 1 this accepts a split when ceiling(per-block × count) is within
                    // 1 mm of the total. For example, 3000 mm with a 1200 mm maximum gives 3
                    // blocks of 1000 mm.
                    blockWidth = totalWidth / blockCount;
                    if (blockWidth <= resultData.Model.GetMaximumWidth() && Math.Abs(Math.Ceiling(blockWidth * blockCount) - totalWidth) < tolerance)
                    {
                        break;
                    }
                    // The self-assignment of ++blockCount is a plain increment.
                    blockCount = ++blockCount;
                }
                // Only a bypass at position C changes the split, and its block list replaces the
                // one found by the loop above.
                if (resultData.IncludeBypass && resultData.ResultBypassConfiguration != null && resultData.ResultBypassConfiguration.Position.Equals(BypassPosition.C))
                {
                    // Example: 1000 mm with a 1200 mm maximum gives two 500 mm blocks, one on each
                    // side of the bypass.
                    if (totalWidth <= input.GetExtraInput().GetMaximumWidth())
                    {
                        blockCount = 2;
                        blockWidth = totalWidth / blockCount;
                        list.Add(blockWidth);
                        list.Add(blockWidth);
                    }
                    else
                    {
                        // When the width exceeds the maximum, whole maximum-width blocks are
                        // added, and any remainder is split into two equal end blocks. fullBlocks is not
                        // rounded down, so a fractional count adds one extra loop pass.
                        double maximumWidthBlocks = totalWidth / input.GetExtraInput().GetMaximumWidth();
                        // For 3000 mm and a 1200 mm maximum: 2.5 maximum widths, remainder 0.5,
                        // two full blocks and two 300 mm end blocks, giving 1200, 1200, 300, 300.
                        // For 5000 mm: 4.1667, remainder 0.1667, four full blocks and two 100 mm
                        // end blocks.
                        double remainderBlocks = maximumWidthBlocks % 2.0;
                        double fullBlocks = maximumWidthBlocks - remainderBlocks;
                        double item = remainderBlocks * input.GetExtraInput().GetMaximumWidth() / 2.0;
                        for (int i = 0; i < fullBlocks; i++)
                        {
                            list.Add(input.GetExtraInput().GetMaximumWidth());
                        }
                        // When the count is an even whole number the remainder is 0 and no end
                        // blocks are added, so 2400 mm gives two 1200 mm blocks.
                        if (item > 0.0)
                        {
                            list.Add(item);
                            list.Add(item);
                        }
                    }
                }
                else
                {
                    // Without a centre bypass, every block gets the same width from the loop
                    // above.
                    for (int j = 0; j < blockCount; j++)
                    {
                        list.Add(blockWidth);
                    }
                }
                // NordeVexInputData is a reference type, since CalculateEnergyEfficiencyClass uses
                // it with as. This G-scaled width is therefore what CalculateResult passes to all
                // later velocity, pressure-drop and efficiency methods, while resultData.Width
                // keeps the unscaled total.
                input.Width = totalWidth * widthCorrectionFactor;
                resultData.Width = totalWidth;
                CounterflowModels.CounterflowDimensions modelDimensions = input.GetExtraInput().WithDampersConfiguration(input.InputBypassConfiguration?.InputDampersConfiguration);
                // The dimensions combine the damper-aware model dimensions, the unscaled width,
                // the bypass width and the block list.
                resultData.HeatExchangerDimensions = new NORLELIN.Dimensions.CounterflowDimensions(physicalQuantities, modelDimensions, resultData.Width, bypassWidth, list.ToArray());
                return NordeVexOperationMessage.CreateEmpty();
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                // The exception is both raised as an event and wrapped in the returned message.
                return new NordeVexOperationMessage(e);
            }
        }

        /// <summary>
        /// Works out damper sections when dampers are requested. The model must allow dampers, and
        /// the total width is split into the fewest equal sections of at most 2500 mm. The sections
        /// are attached to the bypass configuration only when a bypass exists; otherwise they are
        /// dropped and the empty message is returned.
        /// </summary>
        private NordeVexOperationMessage ConfigureDampers(ref NordeVexInputData input, ref NordeVexResultData resultData)
        {
            if (!input.IncludeDampers)
            {
                return NordeVexOperationMessage.CreateEmpty();
            }
            if (!input.GetExtraInput().CanBeEquippedDampers)
            {
                // A model without damper support turns the request into error 17 rather than
                // leaving the dampers out.
                return SendMessage(MessageCode.CEC_ERROR_CODE_17, new object[0]);
            }
            int sectionCount = 1;
            double totalWidth = resultData.HeatExchangerDimensions.totalWidthMillimeters;
            double sectionWidth = 0.0;
            List<double> list = new List<double>();
            // Example: 6000 mm tries 6000 and 3000, both too wide, then accepts three 2000 mm
            // sections. The exact product test is done on doubles, so it relies on totalWidth /
            // count × count reproducing the total.
            while (true)
            {
                sectionWidth = totalWidth / sectionCount;
                if (sectionWidth <= 2500.0 && sectionWidth * sectionCount == totalWidth)
                {
                    break;
                }
                sectionCount = ++sectionCount;
            }
            for (int i = 0; i < sectionCount; i++)
            {
                list.Add(sectionWidth);
            }
            // The sections computed above are discarded when there is no bypass to attach them to.
            if (resultData.ResultBypassConfiguration == null)
            {
                return NordeVexOperationMessage.CreateEmpty();
            }
            // The stored configuration is replaced by the one WithDampersConfiguration returns.
            ResultDampersConfiguration dampersConfiguration = new ResultDampersConfiguration(input.InputBypassConfiguration.InputDampersConfiguration, list.ToArray());
            resultData.ResultBypassConfiguration = resultData.ResultBypassConfiguration.WithDampersConfiguration(dampersConfiguration);
            return NordeVexOperationMessage.CreateEmpty();
        }

        /// <summary>
        /// The arguments are added to the registry's copy of the message. Publishing skips the NONE
        /// and UNREGISTERED codes but still returns the message.
        /// </summary>
        private NordeVexOperationMessage SendMessage(MessageCode code, params object[] args)
        {
            // The message is fetched without arguments. A null from the registry ends the call
            // with null and publishes nothing.
            NordeVexOperationMessage message = messageRegistry.GetOrCreateMessage(code, new object[0]);
            if (message == null)
            {
                return null;
            }
            // Null or empty args leave the message's arguments as the registry supplied them.
            if (args != null)
            {
                if (!args.Length.Equals(0))
                {
                    message.GetArguments().AddRange(args);
                }
            }
            return PublishMessage(message);
        }

        /// <summary>
        /// Returns the message it was given, whether published or not, so callers can return it
        /// directly.
        /// </summary>
        private NordeVexOperationMessage PublishMessage(NordeVexOperationMessage messaggio)
        {
            if (messaggio != null && !messaggio.Code.Equals(MessageCode.NONE) && !messaggio.Code.Equals(MessageCode.UNREGISTERED))
            {
                RaiseMessageSent(new MessageSentEventArgs(messaggio));
            }
            return messaggio;
        }

        /// <summary>
        /// Checks that exhaust airflow divided by supply airflow lies within 0.5 to 1.55. A side
        /// with zero airflow uses its massflow converted to airflow. Example: 1000 supply and 1600
        /// exhaust give 1.6, so error 20 is published with both bounds. A null input returns false
        /// with a null message.
        /// </summary>
        private bool ValidateAirflowRatio(NordeVexInputData input, out NordeVexOperationMessage messaggio)
        {
            messaggio = null;
            if (input != null)
            {
                double supplyAirflow = (input.S_Airflow > 0.0) ? input.S_Airflow : ConvertMassflowToAirlfow(input.S_Massflow).Value;
                double exhaustAirflow = (input.E_Airflow > 0.0) ? input.E_Airflow : ConvertMassflowToAirlfow(input.E_Massflow).Value;
                // Math.Abs makes the sign of the flows irrelevant to the ratio.
                double ratio = Math.Abs(exhaustAirflow / supplyAirflow);
                if (ratio < 0.5 || ratio > 1.55)
                {
                    messaggio = SendMessage(MessageCode.CEC_ERROR_CODE_20, new object[]
                     {
                         0.5,
                         1.55
                     });
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The main pipeline runs in order: licence, season, input ranges, bypass, dimensions,
        /// dampers, then the psychrometric results. The bypass step has to come first because it
        /// reduces the width that the dimensions use. Returns null on exception,
        /// otherwise the message.
        /// </summary>
        private NordeVexOperationMessage CalculateResult(ref NordeVexResultData resultData)
        {
            try
            {
                NordeVexOperationMessage message;
                // A working copy of the already-SI result data is made without conversion. The
                // steps below change its width, season, humidity and airflows, while resultData
                // collects the results.
                NordeVexInputData inputData = CreateResultData(resultData, false);
                NordeVexOperationMessage licenseMessage;
                // The licence is checked first. A licence that has not started or has expired
                // stops the calculation before any input is examined.
                resultData.License = GetLicense(out licenseMessage);
                if (resultData.License.IsNotBegin)
                {
                    // The start date is shown in the current culture's short date format.
                    return SendMessage(MessageCode.CEC_ERROR_CODE_LICENSE_NOT_BEGIN, new object[]
                     {
                         resultData.License.Begin.ToShortDateString()
                     });
                }
                if (resultData.License.IsExpired)
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_12, new object[0]);
                }
                PlatesDistanceItemAttribute attribute = inputData.PlatesDistance.GetAttribute<PlatesDistanceItemAttribute>();
                // At exactly 101325 Pa the height is 0. ChangeBarometricPressure stores whole
                // pascals, so the standard value compares equal. Otherwise the height comes from
                // the provider's pascal-to-metre conversion.
                bool equalStandard = currentBarometricPressure == 101325.0;
                resultData.HeightAboveSeaLevel = equalStandard ? 0.0 : physicalQuantities.Convert(physicalQuantities.Pascal, physicalQuantities.Meter, currentBarometricPressure);
                resultData.BarometricPressure = currentBarometricPressure;
                // The numeric plate distance is read from the PlatesDistanceItemAttribute on the
                // enum value.
                resultData.PlatesDistanceValue = attribute.Distance;
                // The caller's season is set aside and restored on resultData at the end. The
                // calculation uses the season implied by the temperatures: a supply warmer than
                // the exhaust is SUMMER, and anything else, including equal temperatures, is
                // WINTER.
                Season season = inputData.Season;
                inputData.Season = ((inputData.S_Temperature > inputData.E_Temperature) ? Season.SUMMER : Season.WINTER);
                if (!ValidateAirflowRatio(inputData, out message))
                {
                    return message;
                }
                if (inputData.ProjectInfo != null)
                {
                    resultData.ProjectInfo = inputData.ProjectInfo;
                }
                // Each of the four inlet temperatures is checked against the −40 to 80 range; a
                // single value outside it stops the calculation.
                if (inputData.S_Temperature < -40.0 || inputData.E_Temperature < -40.0 || inputData.S_Temperature > 80.0 || inputData.E_Temperature > 80.0)
                {
                    PhysicalQuantity minimumTemperature = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Celsius, physicalQuantities.Get(PhysicalQuantityType.TEMPERATURE), -40.0, PhysicalQuantityType.UNDEFINED);
                    PhysicalQuantity maximumTemperature = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.Celsius, physicalQuantities.Get(PhysicalQuantityType.TEMPERATURE), 80.0, PhysicalQuantityType.UNDEFINED);
                    return SendMessage(MessageCode.CEC_ERROR_CODE_8, new object[]
                     {
                        minimumTemperature.ToString(2),
                        maximumTemperature.ToString(2)
                     });
                }
                // Relative humidity must be within 0–100 on both sides. The bounds are sent as
                // plain numbers without unit conversion.
                if (inputData.S_RelativeHumidity < 0.0 || inputData.E_RelativeHumidity < 0.0 || inputData.S_RelativeHumidity > 100.0 || inputData.E_RelativeHumidity > 100.0)
                {
                    return SendMessage(MessageCode.CEC_ERROR_CODE_9, new object[]
                     {
                         0,
                         100
                     });
                }
                // Either airflow below 1 stops the calculation. The limit is shown in the caller's
                // airflow unit with no decimals.
                if (inputData.S_Airflow < 1.0 || inputData.E_Airflow < 1.0)
                {
                    PhysicalQuantity minimumAirflow = physicalQuantities.ConvertToPhysicalQuantity(physicalQuantities.CubicMeterPerHour, physicalQuantities.Get(PhysicalQuantityType.AIRFLOW), 1.0, PhysicalQuantityType.UNDEFINED);
                    return SendMessage(MessageCode.CEC_ERROR_CODE_10, new object[]
                     {
                         minimumAirflow.ToString(0)
                     });
                }
                // An unsupported plastic strip handle is dropped from the result without a
                // message.
                if (inputData.IncludePlasticStripHandle && !inputData.GetExtraInput().CanBeEquippedPlasticStripHandle)
                {
                    resultData.IncludePlasticStripHandle = false;
                }
                // The order matters. The bypass takes width from the exchanger, the block split
                // then uses the reduced width and scales it by G, and the dampers read the total
                // width stored by the dimensions.
                NordeVexOperationMessage bypassMessage = ApplyBypassConfiguration(ref inputData, ref resultData);
                if (bypassMessage.IsError)
                {
                    return bypassMessage;
                }
                NordeVexOperationMessage dimensionsMessage = CalculateHeatExchangerDimensions(inputData, ref resultData);
                if (dimensionsMessage.IsError)
                {
                    return dimensionsMessage;
                }
                NordeVexOperationMessage dampersMessage = ConfigureDampers(ref inputData, ref resultData);
                if (dampersMessage.IsError)
                {
                    return dampersMessage;
                }
                // The before-exchange values are recorded before the humidity substitution below,
                // so the results still show 0 %.
                resultData.IS_StandardAirflow = inputData.S_Airflow;
                resultData.IE_StandardAirflow = inputData.E_Airflow;
                resultData.IS_TemperatureBeforeHeatExchange = inputData.S_Temperature;
                resultData.IE_TemperatureBeforeHeatExchange = inputData.E_Temperature;
                resultData.IS_RelativeHumidityBeforeHeatExchange = inputData.S_RelativeHumidity;
                resultData.IE_RelativeHumidityBeforeHeatExchange = inputData.E_RelativeHumidity;
                // A zero relative humidity gives a zero vapour pressure, whose logarithm
                // CalculateDewPoint would take. The calculations therefore use 0.0001 % instead.
                if (inputData.S_RelativeHumidity.Equals(0.0))
                {
                    inputData.S_RelativeHumidity = 0.0001;
                }
                if (inputData.E_RelativeHumidity.Equals(0.0))
                {
                    inputData.E_RelativeHumidity = 0.0001;
                }
                // Actual airflow is reported per side. With UseStandardAirflow set, the conversion
                // uses the fixed 20 °C and 40 % density instead of the inlet conditions.
                resultData.IS_ActualAirflow = CalculateActualAirflow(inputData.S_Airflow, inputData.S_RelativeHumidity, inputData.S_Temperature, inputData.UseStandardAirflow);
                resultData.IE_ActualAirflow = CalculateActualAirflow(inputData.E_Airflow, inputData.E_RelativeHumidity, inputData.E_Temperature, inputData.UseStandardAirflow);
                // Massflow is the standard density at the current pressure times the standard or
                // the actual airflow, depending on UseStandardAirflow.
                double airDensity = CalculateStandardAirDensity();
                resultData.IS_Massflow = (inputData.UseStandardAirflow ? (resultData.IS_StandardAirflow * airDensity) : (resultData.IS_ActualAirflow * airDensity));
                resultData.IE_Massflow = (inputData.UseStandardAirflow ? (resultData.IE_StandardAirflow * airDensity) : (resultData.IE_ActualAirflow * airDensity));
                // Humidity ratios are stored in g/kg by multiplying the kg/kg value by 1000.
                resultData.IS_WaterContentBeforeHeatExchange = CalculateHumidityRatio(inputData.S_Temperature, inputData.S_RelativeHumidity) * 1000.0;
                resultData.IE_WaterContentBeforeHeatExchange = CalculateHumidityRatio(inputData.E_Temperature, inputData.E_RelativeHumidity) * 1000.0;
                resultData.IS_EnthalpyBeforeHeatExchange = CalculateEnthalpy(inputData.S_Temperature, inputData.S_RelativeHumidity);
                resultData.IE_EnthalpyBeforeHeatExchange = CalculateEnthalpy(inputData.E_Temperature, inputData.E_RelativeHumidity);
                // Outlet actual airflows are computed before the working airflows are switched to
                // actual values, so they start from the entered airflow.
                resultData.OS_ActualAirflow = CalculateOutletActualAirflow(inputData, ExchangerSide.Supply);
                resultData.OE_ActualAirflow = CalculateOutletActualAirflow(inputData, ExchangerSide.Exhaust);
                // Massflow is carried through unchanged, so each outlet equals its inlet.
                resultData.OS_Massflow = resultData.IS_Massflow;
                resultData.OE_Massflow = resultData.IE_Massflow;
                // From here on the working airflows are actual airflows, unless standard airflow
                // is selected. Every later psychrometric method reads these values.
                inputData.S_Airflow = (inputData.UseStandardAirflow ? inputData.S_Airflow : CalculateActualAirflow(inputData.S_Airflow, inputData.S_RelativeHumidity, inputData.S_Temperature, false));
                inputData.E_Airflow = (inputData.UseStandardAirflow ? inputData.E_Airflow : CalculateActualAirflow(inputData.E_Airflow, inputData.E_RelativeHumidity, inputData.E_Temperature, false));
                resultData.OS_WaterContentAfterHeatExchange = CalculateOutletHumidityRatio(inputData, ExchangerSide.Supply) * 1000.0;
                resultData.OE_WaterContentAfterHeatExchange = CalculateOutletHumidityRatio(inputData, ExchangerSide.Exhaust) * 1000.0;
                // These face velocities feed the 5 m/s check in CalculateInternal. They use the
                // G-scaled width set by CalculateHeatExchangerDimensions.
                resultData.DS_VelocityFace = CalculateFaceVelocity(inputData.S_Airflow, inputData.S_RelativeHumidity, inputData.S_Temperature, inputData.GetExtraInput(), inputData.Width);
                resultData.DE_VelocityFace = CalculateFaceVelocity(inputData.E_Airflow, inputData.E_RelativeHumidity, inputData.E_Temperature, inputData.GetExtraInput(), inputData.Width);
                resultData.DS_PressureDrop = CalculatePressureDrop(inputData, ExchangerSide.Supply);
                resultData.DE_PressureDrop = CalculatePressureDrop(inputData, ExchangerSide.Exhaust);
                resultData.DS_ExchangeEfficiencyDry = CalculateDryEfficiency(inputData, ExchangerSide.Supply);
                resultData.DE_ExchangeEfficiencyDry = CalculateDryEfficiency(inputData, ExchangerSide.Exhaust);
                resultData.DS_ExchangeEfficiencyWet = CalculateWetEfficiency(inputData, ExchangerSide.Supply);
                resultData.DE_ExchangeEfficiencyWet = CalculateWetEfficiency(inputData, ExchangerSide.Exhaust);
                resultData.OS_TemperatureAfterHeatExchange = CalculateOutletTemperature(inputData, ExchangerSide.Supply);
                resultData.OE_TemperatureAfterHeatExchange = CalculateOutletTemperature(inputData, ExchangerSide.Exhaust);
                resultData.OS_EnthalpyAfterHeatExchange = CalculateEnthalpyFromWaterContent(resultData.OS_TemperatureAfterHeatExchange, resultData.OS_WaterContentAfterHeatExchange);
                resultData.OE_EnthalpyAfterHeatExchange = CalculateEnthalpyFromWaterContent(resultData.OE_TemperatureAfterHeatExchange, resultData.OE_WaterContentAfterHeatExchange);
                // Condensation is nonzero only on the warm side, and exhaust values come back
                // negative.
                resultData.DS_Condensation = CalculateCondensation(inputData, ExchangerSide.Supply);
                resultData.DE_Condensation = CalculateCondensation(inputData, ExchangerSide.Exhaust);
                // Any condensation pins the outlet humidity on that side to 100 %. Otherwise it is
                // calculated and capped at 100.
                if (resultData.DS_Condensation.Equals(0.0))
                {
                    resultData.OS_RelativeHumidityAfterHeatExchange = CalculateOutletRelativeHumidity(inputData, ExchangerSide.Supply);
                }
                else
                {
                    resultData.OS_RelativeHumidityAfterHeatExchange = 100.0;
                }
                if (resultData.DE_Condensation.Equals(0.0))
                {
                    resultData.OE_RelativeHumidityAfterHeatExchange = CalculateOutletRelativeHumidity(inputData, ExchangerSide.Exhaust);
                }
                else
                {
                    resultData.OE_RelativeHumidityAfterHeatExchange = 100.0;
                }
                // Sensible recovery is computed once for supply, and the exhaust gets the same
                // amount with the opposite sign.
                resultData.DS_HeatRecoveryDry = CalculateSensibleHeatRecovery(inputData, resultData.IS_TemperatureBeforeHeatExchange, resultData.IS_Massflow);
                resultData.DE_HeatRecoveryDry = resultData.DS_HeatRecoveryDry * -1.0;
                // Total recovery uses the supply enthalpy change only when either side condenses.
                // If that also gives zero on both sides, or there is no condensation, it equals
                // the sensible value.
                if (!resultData.DS_Condensation.Equals(0.0) || !resultData.DE_Condensation.Equals(0.0))
                {
                    resultData.DS_HeatRecoveryWet = CalculateTotalHeatRecovery(resultData.OS_EnthalpyAfterHeatExchange, resultData.IS_EnthalpyBeforeHeatExchange, resultData.IS_Massflow);
                    resultData.DE_HeatRecoveryWet = resultData.DS_HeatRecoveryWet * -1.0;
                    if (resultData.DS_HeatRecoveryWet.Equals(0.0) && resultData.DE_HeatRecoveryWet.Equals(0.0))
                    {
                        resultData.DS_HeatRecoveryWet = resultData.DS_HeatRecoveryDry;
                        resultData.DE_HeatRecoveryWet = resultData.DE_HeatRecoveryDry;
                    }
                }
                else
                {
                    resultData.DS_HeatRecoveryWet = resultData.DS_HeatRecoveryDry;
                    resultData.DE_HeatRecoveryWet = resultData.DE_HeatRecoveryDry;
                }
                resultData.Model = inputData.GetExtraInput();
                // The flag is set at an exhaust outlet of −1 °C or below and is not reset here
                // otherwise.
                if (resultData.OE_TemperatureAfterHeatExchange <= -1.0)
                {
                    resultData.IsPosibilityOfFreezing = true;
                }
                double energyEfficiency;
                resultData.EnergyEfficiencyClass = CalculateEnergyEfficiencyClass(inputData, resultData, out energyEfficiency);
                resultData.EnergyEfficiency = energyEfficiency;
                resultData.DescriptionCode = BuildDescriptionCode(inputData, resultData);
                CounterflowPriceInfo priceInfo = GetPriceInfo(resultData, out licenseMessage);
                // TotalWeight takes the price info's GetFloorPrice value, or 0 when no price info
                // is returned.
                resultData.TotalWeight = priceInfo?.GetFloorPrice() ?? 0.0;
                resultData.PriceInfo = priceInfo;
                resultData.Season = season;
                // licenseMessage now holds the price lookup's message, because GetPriceInfo
                // overwrote the one from GetLicense. An error there is returned; otherwise the
                // non-error dampers message is returned.
                if (licenseMessage != null && licenseMessage.IsError)
                {
                    return licenseMessage;
                }
                return dampersMessage;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return null;
            }
        }

        /// <summary>
        /// Rates the exchanger at fixed test conditions: 5 °C and 60 % supply, 25 °C and 0 %
        /// exhaust, both at the larger standard airflow. Heat from the dry efficiency and a 1.2
        /// massflow factor is set against fanPower from the summed pressure drops. Example: 3600
        /// m³/h, 80 % and 200 Pa total give 19.28 kW against 0.333 kW, a ratio of 57.8, and (1 −
        /// 1/57.8) × 80 = 78.62, which is class H1.
        /// </summary>
        private EnergyEfficiencyClass CalculateEnergyEfficiencyClass(NordeVexInputData input, NordeVexResultData resultData, out double efficienza)
        {
            int summer_t = 5;
            int summer_qin_t = 25;
            double summer_w_k = 1.2;
            double summer_Phi = 0.6;
            double efficiencyA = 70.9;
            double efficiencyB = 63.9;
            double efficiencyC = 54.9;
            double airflow = (resultData.IS_StandardAirflow > resultData.IE_StandardAirflow) ? resultData.IS_StandardAirflow : resultData.IE_StandardAirflow;
            // The test values are written to the object Clone returns, not to input.
            NordeVexInputData testInput = input.Clone() as NordeVexInputData;
            testInput.S_Temperature = 5.0;
            testInput.E_Temperature = 25.0;
            // Both sides get the same test airflow, taken as the larger of the two standard
            // airflows.
            testInput.S_Airflow = (testInput.E_Airflow = airflow);
            testInput.S_RelativeHumidity = 60.0;
            testInput.E_RelativeHumidity = 0.0;
            testInput.UseStandardAirflow = true;
            double dryEfficiency = CalculateDryEfficiency(testInput, ExchangerSide.Supply);
            double supplyPressureDrop = CalculatePressureDrop(testInput, ExchangerSide.Supply);
            double exhaustPressureDrop = CalculatePressureDrop(testInput, ExchangerSide.Exhaust);
            // The massflow here uses a fixed 1.2 factor rather than the pressure-dependent
            // standard density.
            double massflow = airflow * summer_w_k;
            // Supply outlet across the 20 K test difference: 80 % gives 21 °C.
            double outletTemperature = (summer_qin_t - summer_t) * (dryEfficiency / 100.0) + summer_t;
            double heat = massflow * 1.004 * (outletTemperature - summer_t) / 3600.0;
            double totalPressureDrop = supplyPressureDrop + exhaustPressureDrop;
            double airflowPerSecond = airflow / 3600.0;
            // Pa times m³/s gives W; dividing by 0.6 and then by 1000 gives kW. So 200 Pa at 1
            // m³/s gives 0.333.
            double fanPower = totalPressureDrop * airflowPerSecond * 1.0 / summer_Phi / 1000.0;
            double heatToPowerRatio = heat / fanPower;
            double dryEfficiencyFraction = dryEfficiency / 100.0;
            // A heatToPowerRatio of 1 or less drives the figure to zero or below, which falls into
            // H4.
            efficienza = Math.Round((1.0 - 1.0 / heatToPowerRatio) * dryEfficiencyFraction * 100.0, 2);
            // Above 70.9 is H1, above 63.9 is H2, above 54.9 is H3, and anything else, including
            // exactly 54.9, is H4.
            return ((efficienza <= efficiencyA) ? ((efficienza <= efficiencyB) ? ((efficienza <= efficiencyC) ? EnergyEfficiencyClass.H4 : EnergyEfficiencyClass.H3) : EnergyEfficiencyClass.H2) : EnergyEfficiencyClass.H1);
        }

        /// <summary>
        /// Reads the licence. Any message from the provider is published by its code alone, without
        /// arguments, and handed back with the info.
        /// </summary>
        private NordeVexLicenseInfo GetLicense(out NordeVexOperationMessage messaggio)
        {
            NordeVexOperationMessage licenseMessage;
            NordeVexLicenseInfo result = licenseProvider.Get(out licenseMessage);
            if (licenseMessage != null)
            {
                SendMessage(licenseMessage.Code, new object[0]);
            }
            messaggio = licenseMessage;
            return result;
        }

        /// <summary>
        /// Asks the licence provider for price data. An error message is published and leads to
        /// null; otherwise the result and the provider's message are passed through as they are.
        /// </summary>
        private CounterflowPriceInfo GetPriceInfo(NordeVexResultData deviceInfo, out NordeVexOperationMessage messaggio)
        {
            NordeVexOperationMessage licenseMessage;
            CounterflowPriceInfo result = licenseProvider.GetLicenceData(deviceInfo, out licenseMessage);
            if (licenseMessage != null && licenseMessage.IsError)
            {
                SendMessage(licenseMessage.Code, new object[0]);
                messaggio = licenseMessage;
                return null;
            }
            if (result != null)
            {
                messaggio = licenseMessage;
                return result;
            }
            messaggio = licenseMessage;
            return null;
        }

        /// <summary>
        /// Builds the product code. It starts with a localized model format filled with prefix, a
        /// PD_3 fragment, model number and rounded width. Then it adds the material prefix when the
        /// material's attribute asks for it, and an options group when any of strip handle, inner
        /// sealing or antibacterial treatment is set. The bypass configuration's own code comes
        /// last.
        /// </summary>
        private string BuildDescriptionCode(NordeVexInputData deviceInput, NordeVexResultData deviceInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // PD_3 plates add a localized fragment to the model code; other distances add an empty
            // string.
            string str = deviceInput.PlatesDistance.Equals(PlatesDistance.PD_3) ? LocalizedStrings.GetString(4676) : string.Empty;
            string modelCode = string.Format(LocalizedStrings.GetString(4684), new object[]
             {
                 deviceInfo.Model.Prefix,
                 str,
                 deviceInfo.Model.Number,
                 Math.Round(deviceInfo.Width, 0)
             });
            stringBuilder.Append(modelCode);
            DescriptionCodeFieldAttribute attribute = deviceInfo.MaterialType.GetAttribute<DescriptionCodeFieldAttribute>();
            if (attribute != null && attribute.IsIncludeToDescriptionCode)
            {
                stringBuilder.Append(string.Format(LocalizedStrings.GetString(4716), attribute.Prefix));
            }
            string stripHandleCode = deviceInfo.IncludePlasticStripHandle ? LocalizedStrings.GetString(4728) : string.Empty;
            string innerSealingCode = deviceInfo.IncludeInnerSealing ? LocalizedStrings.GetString(4734) : string.Empty;
            string antibacterialCode = deviceInfo.IncludeAntibacterialTreatment ? LocalizedStrings.GetString(4740) : string.Empty;
            // The options group is appended once with all three fragments, and unset options
            // contribute empty strings.
            if (!string.IsNullOrEmpty(stripHandleCode) || !string.IsNullOrEmpty(innerSealingCode) || !string.IsNullOrEmpty(antibacterialCode))
            {
                stringBuilder.Append(string.Format(LocalizedStrings.GetString(4746), stripHandleCode, innerSealingCode, antibacterialCode));
            }
            if (deviceInfo.ResultBypassConfiguration != null)
            {
                stringBuilder.Append(deviceInfo.ResultBypassConfiguration.GetDescriptionCode());
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the condensate for one side. Only the warm side condenses (exhaust in winter,
        /// supply in summer), and the cold side is always 0. The exhaust value is negated, so
        /// winter condensate comes back negative.
        /// </summary>
        private double CalculateCondensation(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool isSupply = side.Equals(ExchangerSide.Supply);
                double condensation = 0.0;
                // Seasons other than WINTER and SUMMER give 0 on both sides.
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            condensation = 0.0;
                            break;
                        case ExchangerSide.Exhaust:
                            condensation = CalculateCondensateFlow(input, side);
                            break;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            condensation = CalculateCondensateFlow(input, side);
                            break;
                        case ExchangerSide.Exhaust:
                            condensation = 0.0;
                            break;
                    }
                }
                return isSupply ? (condensation * 1.0) : (condensation * -1.0);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Sensible heat recovered on the supply side, in kW. The supply outlet temperature comes
        /// from the dry efficiency; minus taEta, it is multiplied by gm in kg/h and by 1.004, then
        /// divided by 3600. Example: S = 0, E = 20, 75 % and 1200 kg/h give an outlet of 15 °C and
        /// 1200 × 15 × 1.004 / 3600 ≈ 5.02 kW.
        /// </summary>
        private double CalculateSensibleHeatRecovery(NordeVexInputData input, double taEta, double gm)
        {
            try
            {
                double dryEfficiency = CalculateDryEfficiency(input, ExchangerSide.Supply);
                double outletTemperature = ((input.E_Temperature - input.S_Temperature) * (dryEfficiency / 100.0)) + input.S_Temperature;
                return (gm * (outletTemperature - taEta) * 1.004) / 3600.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Total heat from the enthalpy change: kg/h times kJ/kg, divided by 3600.
        /// </summary>
        private double CalculateTotalHeatRecovery(double outletEnthalpy, double inletEnthalpy, double gm)
        {
            try
            {
                return (gm * (outletEnthalpy - inletEnthalpy)) / 3600.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Condensing efficiency of the warm side in percent: how far its inlet cools to the
        /// condensing temperature, relative to the inlet difference. Winter example: E = 22, S = −5
        /// and a condensing temperature of 2 °C give 20 / 27 × 100 ≈ 74.1 %. Returns 0 for the cold
        /// side, or when the warm side neither condenses nor saturates.
        /// </summary>
        private double CalculateCondensingEfficiency(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    double result = (input.E_Temperature - condensingTemperature) / (input.E_Temperature - input.S_Temperature) * 100.0;
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    double result = (input.S_Temperature - condensingTemperature) / (input.S_Temperature - input.E_Temperature) * 100.0;
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Wet efficiency in percent. In winter, supply uses CalculateCondensingEfficiencyGain and
        /// exhaust uses CalculateCondensingEfficiency; in summer the roles swap. A zero result
        /// falls back to the dry efficiency. Otherwise coefficient E adds a percentage of the
        /// value, capped at 100 and rounded to one decimal, so 74.1 with E = 2 gives 75.6.
        /// </summary>
        private double CalculateWetEfficiency(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double condensingEfficiency = 0.0;
                bool isWinter = input.Season.Equals(Season.WINTER);
                bool isSupply = side.Equals(ExchangerSide.Supply);
                if (isWinter)
                {
                    condensingEfficiency = (isSupply ? CalculateCondensingEfficiencyGain(input, side) : CalculateCondensingEfficiency(input, side));
                }
                else
                {
                    condensingEfficiency = (isSupply ? CalculateCondensingEfficiency(input, side) : CalculateCondensingEfficiencyGain(input, side));
                }
                // Only an exact zero triggers the fallback to the dry efficiency; a small nonzero
                // value does not.
                if (condensingEfficiency.Equals(0.0))
                {
                    return CalculateDryEfficiency(input, side);
                }
                double correction = condensingEfficiency * input.GetExtraInput().GetCoefficientE() / 100.0;
                double correctedEfficiency = condensingEfficiency + correction;
                double cappedEfficiency = (correctedEfficiency > 100.0) ? 100.0 : correctedEfficiency;
                return Math.Round(cappedEfficiency, 1);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Condensate on one side: inlet humidity ratio minus outlet humidity ratio, times the
        /// dry-air massflow. The outlet ratio equals the inlet ratio unless the side condenses, so
        /// a non-condensing side gives 0.
        /// </summary>
        private double CalculateCondensateFlow(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double airflow = ExchangerSide.Exhaust.Equals(side) ? input.E_Airflow : input.S_Airflow;
                double temperature = ExchangerSide.Exhaust.Equals(side) ? input.E_Temperature : input.S_Temperature;
                double relativeHumidity = ExchangerSide.Exhaust.Equals(side) ? input.E_RelativeHumidity : input.S_RelativeHumidity;
                double inletHumidityRatio = CalculateHumidityRatio(temperature, relativeHumidity);
                double outletHumidityRatio = CalculateOutletHumidityRatio(input, side);
                double dryAirMassflow = CalculateDryAirMassflow(airflow, relativeHumidity, temperature);
                // Example: an inlet of 0.010 and an outlet of 0.008 kg/kg with 1190 kg/h of dry
                // air give 2.38 kg/h.
                double condensateFlow = (inletHumidityRatio - outletHumidityRatio) * dryAirMassflow;
                return condensateFlow;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Fractional pressure-drop correction for the pressure difference between the streams. A
        /// difference of up to 200 Pa either way gives 0. Above that, a fifth-order fit in the
        /// magnitude is rounded to a whole number: supply uses 1 − 205 / fit, exhaust uses 1 − fit
        /// / 205. At 1000 Pa the supply fit is 223.72 → 224, giving 0.0848, and the exhaust fit is
        /// 186.28 → 186, giving 0.0927.
        /// </summary>
        private double CalculatePressureDifferenceCorrection(NordeVexInputData input, ExchangerSide side)
        {
            if (input.PressureDifference == 0.0)
            {
                return 0.0;
            }
            bool isNegative = input.PressureDifference < 0.0;
            double pressureDifference = Math.Abs(input.PressureDifference);
            double correction = 0.0;
            // The correction starts only above 200 Pa, so exactly 200 Pa gives 0.
            if (pressureDifference > 200.0)
            {
                if (side == ExchangerSide.Supply)
                {
                    double fit = 2E-14 * Math.Pow(pressureDifference, 5.0) - 7E-11 * Math.Pow(pressureDifference, 4.0) + 6E-08 * Math.Pow(pressureDifference, 3.0) + 3E-05 * Math.Pow(pressureDifference, 2.0) - 0.0246 * pressureDifference + 208.32;
                    // Rounding the fit to a whole number makes the correction change in steps
                    // rather than smoothly.
                    fit = Math.Round(fit);
                    correction = 1.0 - 205.0 / fit;
                }
                else
                {
                    double fit = -2E-14 * Math.Pow(pressureDifference, 5.0) + 7E-11 * Math.Pow(pressureDifference, 4.0) - 6E-08 * Math.Pow(pressureDifference, 3.0) - 3E-05 * Math.Pow(pressureDifference, 2.0) + 0.0246 * pressureDifference + 201.68;
                    fit = Math.Round(fit);
                    correction = 1.0 - fit / 205.0;
                }
            }
            if (!isNegative)
            {
                return correction;
            }
            return correction * -1.0;
        }

        /// <summary>
        /// Face velocity in m/s: airflow converted at the fixed 20 °C and 40 % density, divided by
        /// width × inner width in m² and by 3600. The humidity and temperature passed in do not
        /// change the result. About 3600 m³/h through 1000 mm × 500 mm is about 2 m/s.
        /// </summary>
        private double CalculateFaceVelocity(double portata, double humidityPercent, double temperatureDegree, CounterflowModel device, double larghezza)
        {
            try
            {
                double actualAirflow = CalculateActualAirflow(portata, humidityPercent, temperatureDegree, true);
                double velocity = ((actualAirflow / (larghezza / 1000.0 * (device.GetInnerWidth() / 1000.0))) / 3600.0);
                return velocity;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Moist-air enthalpy in kJ/kg from temperature and water content in g/kg. Example: 20 °C
        /// and 10 g/kg give 20.12 + 0.01 × 2538.2 ≈ 45.5.
        /// </summary>
        private double CalculateEnthalpyFromWaterContent(double temperatureDegree, double waterContentInGm3)
        {
            try
            {
                double result = (1.006 * temperatureDegree) + (((waterContentInGm3 / 1000.0) * (2501.0 + 1.86 * temperatureDegree)));
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Saturation pressure at one side's wet outlet temperature. The water fit applies above 0
        /// °C and the ice fit at or below, and the power of ten is multiplied by the current
        /// barometric pressure, as in CalculateSaturationPressure.
        /// </summary>
        private double CalculateOutletSaturationPressure(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double outletTemperature = CalculateOutletTemperature(input, side);
                double outletTemperatureKelvin = CalculateOutletTemperatureKelvin(input, side);
                if (outletTemperature > 0.0)
                {
                    double waterSaturationPressure = currentBarometricPressure * Math.Pow(10.0, 20.82648355 - (2948.997118 / outletTemperatureKelvin) - (5.02808 * Math.Log10(outletTemperatureKelvin)) - (29811.33781 * Math.Pow(10.0, -outletTemperatureKelvin / 32.923061)) + (25.21934913 * Math.Pow(10.0, -1302.8503 / outletTemperatureKelvin)));
                    return waterSaturationPressure;
                }
                double iceSaturationPressure = currentBarometricPressure * Math.Pow(10.0, -0.935424358 - (2484.919038 / outletTemperatureKelvin) + (3.56654 * Math.Log10(outletTemperatureKelvin)) - outletTemperatureKelvin / 311.5359305);
                return iceSaturationPressure;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Outlet relative humidity in percent: the vapour pressure from the outlet humidity ratio,
        /// p·x/(x + 0.62198), over the saturation pressure at the outlet temperature, capped at
        /// 100.
        /// </summary>
        private double CalculateOutletRelativeHumidity(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double humidityRatio = CalculateOutletHumidityRatio(input, side);
                double saturationPressure = CalculateOutletSaturationPressure(input, side);
                // Example: x = 0.010 at 101325 Pa gives about 1603 Pa of vapour pressure; against
                // 2339 Pa that is about 68.5 %.
                double relativeHumidity = 100.0 * (humidityRatio * currentBarometricPressure / (humidityRatio + 0.62198) / saturationPressure);
                if (relativeHumidity > 100.0)
                {
                    relativeHumidity = 100.0;
                }
                return relativeHumidity;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Saturation pressure at the warm side's condensing temperature. Returns 0 for the cold
        /// side, or when the warm side neither condenses nor saturates.
        /// </summary>
        private double CalculateCondensingVaporPressure(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    double result = CalculateSaturationPressureAt(condensingTemperature, currentBarometricPressure);
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    double result = CalculateSaturationPressureAt(condensingTemperature, currentBarometricPressure);
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Humidity ratio of saturated air at the condensing temperature, from 0.62198·pv/(p − pv).
        /// Only the warm side gets a nonzero value.
        /// </summary>
        private double CalculateCondensingHumidityRatio(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double vaporPressure = CalculateCondensingVaporPressure(input, side);
                                    // Example: 1000 Pa at 101325 Pa gives 0.62198 × 1000 / 100325
                                    // ≈ 0.0062 kg/kg.
                                    double result = 0.62198 * vaporPressure / (currentBarometricPressure - vaporPressure);
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double vaporPressure = CalculateCondensingVaporPressure(input, side);
                                    double result = 0.62198 * vaporPressure / (currentBarometricPressure - vaporPressure);
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Heat flow released by condensation, in W. The cold side's rise to its condensing outlet
        /// temperature times its heat capacity rate gives the value, and the warm side takes the
        /// same value negated. Each call computes one branch and recurses once into the other side,
        /// never further.
        /// </summary>
        private double CalculateCondensingHeatFlow(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                // IsCondensing and IsSaturated give the same answer on both sides, so this early
                // return covers either side.
                bool isCondensing = IsCondensing(input, side);
                bool isSaturated = IsSaturated(input, side);
                if (!isCondensing && !isSaturated)
                {
                    return 0.0;
                }
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double outletTemperature = CalculateCondensingOutletTemperature(input, side);
                                // A heat capacity rate in W/K times a temperature rise in K gives
                                // the heat flow in W.
                                double heatCapacityRate = CalculateHeatCapacityRate(input.S_Airflow, input.S_RelativeHumidity, input.S_Temperature);
                                double result = (outletTemperature - input.S_Temperature) * heatCapacityRate;
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                double heatFlow = -CalculateCondensingHeatFlow(input, ExchangerSide.Supply);
                                return heatFlow;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double heatFlow = -CalculateCondensingHeatFlow(input, ExchangerSide.Exhaust);
                                return heatFlow;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                double outletTemperature = CalculateCondensingOutletTemperature(input, side);
                                double heatCapacityRate = CalculateHeatCapacityRate(input.E_Airflow, input.E_RelativeHumidity, input.E_Temperature);
                                double result = (outletTemperature - input.E_Temperature) * heatCapacityRate;
                                return result;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Enthalpy at the warm side's condensing state: its inlet enthalpy plus the negative
        /// condensing heat flow, converted and divided by the dry-air massflow. Unlike its
        /// neighbours, it rethrows exceptions, so they reach the catch block of whichever method
        /// called it.
        /// </summary>
        private double CalculateCondensingEnthalpy(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double inletEnthalpy = CalculateEnthalpy(input.E_Temperature, input.E_RelativeHumidity);
                                    double heatFlow = CalculateCondensingHeatFlow(input, side);
                                    double dryAirMassflow = CalculateDryAirMassflow(input.E_Airflow, input.E_RelativeHumidity, input.E_Temperature);
                                    // Multiplying by 3.6 turns W into kJ/h, so dividing by kg/h
                                    // gives kJ/kg.
                                    double result = inletEnthalpy + (heatFlow * 3.6 / dryAirMassflow);
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double inletEnthalpy = CalculateEnthalpy(input.S_Temperature, input.S_RelativeHumidity);
                                    double heatFlow = CalculateCondensingHeatFlow(input, side);
                                    double dryAirMassflow = CalculateDryAirMassflow(input.S_Airflow, input.S_RelativeHumidity, input.S_Temperature);
                                    double result = inletEnthalpy + (heatFlow * 3.6 / dryAirMassflow);
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Condensing temperature of the warm side. CalculateCondensationTemperature cools air from
        /// the warm inlet state toward the cold inlet temperature until its enthalpy falls to the
        /// condensing enthalpy.
        /// </summary>
        private double CalculateCondensingTemperature(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double humidityRatio = CalculateHumidityRatio(input.E_Temperature, input.E_RelativeHumidity);
                                    double condensingEnthalpy = CalculateCondensingEnthalpy(input, side);
                                    double result = CalculateCondensationTemperature(input.S_Temperature, input.E_Temperature, humidityRatio, condensingEnthalpy, currentBarometricPressure);
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double humidityRatio = CalculateHumidityRatio(input.S_Temperature, input.S_RelativeHumidity);
                                    double condensingEnthalpy = CalculateCondensingEnthalpy(input, side);
                                    double result = CalculateCondensationTemperature(input.E_Temperature, input.S_Temperature, humidityRatio, condensingEnthalpy, currentBarometricPressure);
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Outlet humidity ratio in kg/kg. The cold side and a non-condensing warm side keep their
        /// inlet ratio. A condensing or saturated warm side takes the smaller of the saturation
        /// ratio at the condensing temperature and the ratio that the condensing enthalpy implies
        /// at that temperature.
        /// </summary>
        private double CalculateOutletHumidityRatio(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return CalculateHumidityRatio(input.S_Temperature, input.S_RelativeHumidity);

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingHumidityRatio = CalculateCondensingHumidityRatio(input, side);
                                    double condensingEnthalpy = CalculateCondensingEnthalpy(input, side);
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    // This is the enthalpy formula solved for the humidity ratio:
                                    // (h − 1.006 t) / (2501 + 1.8 t).
                                    double enthalpyHumidityRatio = (condensingEnthalpy - 1.006 * condensingTemperature) / (2501.0 + 1.8 * condensingTemperature);
                                    double result = Math.Min(condensingHumidityRatio, enthalpyHumidityRatio);
                                    return result;
                                }
                                return CalculateHumidityRatio(input.E_Temperature, input.E_RelativeHumidity);
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double condensingHumidityRatio = CalculateCondensingHumidityRatio(input, side);
                                    double condensingEnthalpy = CalculateCondensingEnthalpy(input, side);
                                    double condensingTemperature = CalculateCondensingTemperature(input, side);
                                    double result = Math.Min(condensingHumidityRatio, (condensingEnthalpy - 1.006 * condensingTemperature) / (2501.0 + 1.8 * condensingTemperature));
                                    return result;
                                }
                                return CalculateHumidityRatio(input.S_Temperature, input.S_RelativeHumidity);
                            }

                        case ExchangerSide.Exhaust:
                            return CalculateHumidityRatio(input.E_Temperature, input.E_RelativeHumidity);
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Counts blocks of up to 500 mm as the ceiling of width / 500, so 1200 mm gives 3 and 1000
        /// mm gives 2. It feeds the channel-velocity and transfer-unit formulas, separately from
        /// the block split in CalculateHeatExchangerDimensions.
        /// </summary>
        private double CalculateBlockCount(double boardsLenghtGm3)
        {
            try
            {
                double result = Math.Ceiling(boardsLenghtGm3 / 500.0);
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Converts an airflow to an actual volume flow by multiplying by 1.2 and dividing by the
        /// air density. With standard true the density is taken at 20 °C and 40 %, whatever values
        /// are passed.
        /// </summary>
        private double CalculateActualAirflow(double portataM3hCentogradi, double humidityPercent, double temperatureDegree, bool standard = false)
        {
            try
            {
                double airDensity = standard ? CalculateAirDensity(20.0, 40.0) : CalculateAirDensity(temperatureDegree, humidityPercent);
                double actualAirflow = (portataM3hCentogradi * 1.2) / airDensity;
                return actualAirflow;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Standard air density in kg/m³ from the barometric pressure alone. 84134.05 equals 287 ×
        /// 293.15, and at 101325 Pa the result is about 1.2040.
        /// </summary>
        private double CalculateStandardAirDensity()
        {
            double pressureHpa = currentBarometricPressure / 100.0;
            double result = currentBarometricPressure / 84134.04999999999 * (1.0 - 274.0036 / pressureHpa / 1000.0);
            return result;
        }

        /// <summary>
        /// Outlet volume flow: the massflow at standard density divided by the moist-air density at
        /// the outlet temperature with the inlet humidity ratio. A warmer outlet therefore gives a
        /// larger volume.
        /// </summary>
        private double CalculateOutletActualAirflow(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool isExhaust = ExchangerSide.Exhaust.Equals(side);
                double airflow = isExhaust ? input.E_Airflow : input.S_Airflow;
                double temperature = isExhaust ? input.E_Temperature : input.S_Temperature;
                double relativeHumidity = isExhaust ? input.E_RelativeHumidity : input.S_RelativeHumidity;
                double humidityRatio = CalculateHumidityRatio(temperature, relativeHumidity);
                double outletTemperatureKelvin = CalculateOutletTemperatureKelvin(input, side);
                double standardAirDensity = CalculateStandardAirDensity();
                double massflow = airflow * standardAirDensity;
                // The denominator is the CalculateAirDensity formula evaluated at the outlet
                // temperature.
                double result = massflow / (currentBarometricPressure * (1.0 + humidityRatio) / (1.0 + 1.6078 * humidityRatio) / (287.055 * outletTemperatureKelvin));
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        private double CalculateDryOutletTemperatureKelvin(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double dryOutletTemperature = CalculateDryOutletTemperature(input, side);
                double result = 273.15 + dryOutletTemperature;
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        private double CalculateOutletTemperatureKelvin(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double outletTemperature = CalculateOutletTemperature(input, side);
                double result = 273.15 + outletTemperature;
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Wet outlet temperature: supply moves from S toward E, and exhaust from E toward S, by
        /// the wet efficiency. With S = 0, E = 20 and 80 %, supply is 16 °C and exhaust 4 °C.
        /// Nothing is cached, so each call recomputes the whole efficiency chain.
        /// </summary>
        private double CalculateOutletTemperature(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double outletTemperature = 0.0;
                bool isSupply = side.Equals(ExchangerSide.Supply);
                double wetEfficiency = CalculateWetEfficiency(input, side);
                if (isSupply)
                {
                    outletTemperature = (input.E_Temperature - input.S_Temperature) * (wetEfficiency / 100.0) + input.S_Temperature;
                }
                else
                {
                    outletTemperature = input.E_Temperature - wetEfficiency / 100.0 * (input.E_Temperature - input.S_Temperature);
                }
                return outletTemperature;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Cold-side efficiency raised by condensation, in percent: the limited multiplier times
        /// the dry efficiency when condensing or saturated, otherwise 0. The warm side always gives
        /// 0. Example: 80 % with a multiplier of 1.0313 gives 82.5 %.
        /// </summary>
        private double CalculateCondensingEfficiencyGain(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool isCondensing = IsCondensing(input, side);
                bool isSaturated = IsSaturated(input, side);
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            if (isCondensing || isSaturated)
                            {
                                // Only the cold side gets a gain: the winter supply here, and the
                                // summer exhaust below.
                                double multiplier = CalculateLimitedCondensationMultiplier(input, side);
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                return multiplier * dryEfficiency;
                            }
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            if (isCondensing || isSaturated)
                            {
                                double multiplier = CalculateLimitedCondensationMultiplier(input, side);
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                return multiplier * dryEfficiency;
                            }
                            return 0.0;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Unclamped condensation factor for the cold side, built from the warm side's relative
        /// humidity and the dew-point difference. With 50 % and a 10 K difference it is 1.025 × 0.5
        /// / 24 × (10 − 7) ≈ 0.064. An exhaust inlet of 100 °C or more gives 1.
        /// </summary>
        private double CalculateRawCondensationFactor(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            if (input.E_Temperature >= 100.0)
                            {
                                return 1.0;
                            }
                            double dewPointDifference = CalculateDewPointDifference(input);
                            // The humidity term reduces the dew-point difference: at 50 % it
                            // subtracts 0.0028 × 50² = 7 K, and at 100 % it subtracts nothing.
                            double result = (-0.0025 * input.E_RelativeHumidity + 1.15) * input.E_RelativeHumidity / 100.0 * 0.041666666666666664 * (dewPointDifference - 0.0028 * Math.Pow(100.0 - input.E_RelativeHumidity, 2.0));
                            return result;

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            if (input.E_Temperature >= 100.0)
                            {
                                return 1.0;
                            }
                            double dewPointDifference = CalculateDewPointDifference(input);
                            double result = (-0.0025 * input.S_RelativeHumidity + 1.15) * input.S_RelativeHumidity / 100.0 * 0.041666666666666664 * (dewPointDifference - 0.0028 * Math.Pow(100.0 - input.S_RelativeHumidity, 2.0));
                            return result;
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Clamps the raw factor to the range 0–0.25 on the cold side; the warm side gives 0.
        /// </summary>
        private double CalculateCondensationFactor(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double factor = CalculateRawCondensationFactor(input, side);
                                // A negative factor becomes 0, which leaves the multiplier at 1
                                // and means no condensation gain.
                                if (factor < 0.0)
                                {
                                    return 0.0;
                                }
                                if (factor > 0.25)
                                {
                                    return 0.25;
                                }
                                return factor;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                double factor = CalculateRawCondensationFactor(input, side);
                                if (factor < 0.0)
                                {
                                    return 0.0;
                                }
                                if (factor > 0.25)
                                {
                                    return 0.25;
                                }
                                return factor;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// The multiplier is 1 + (1 − (η/100)³) × factor, so a higher dry efficiency leaves less
        /// room for gain. At 80 % and a factor of 0.064 it is 1 + 0.488 × 0.064 ≈ 1.031. The warm
        /// side gives 0.
        /// </summary>
        private double CalculateCondensationMultiplier(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                double condensationFactor = CalculateCondensationFactor(input, side);
                                double result = (1.0 - Math.Pow(dryEfficiency / 100.0, 3.0)) * condensationFactor + 1.0;
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                double condensationFactor = CalculateCondensationFactor(input, side);
                                double result = (1.0 - Math.Pow(dryEfficiency / 100.0, 3.0)) * condensationFactor + 1.0;
                                return result;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Vapour pressure of the warm inlet: saturation pressure times relative humidity. That is
        /// the exhaust in winter and the supply in summer.
        /// </summary>
        private double CalculateWarmSideVaporPressure(NordeVexInputData input)
        {
            try
            {
                double relativeHumidity = input.Season.Equals(Season.WINTER) ? input.E_RelativeHumidity : input.S_RelativeHumidity;
                double temperatureDegree = input.Season.Equals(Season.WINTER) ? input.E_Temperature : input.S_Temperature;
                double saturationPressure = CalculateSaturationPressure(temperatureDegree);
                return saturationPressure * relativeHumidity / 100.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Dew point of the warm inlet in °C. Above 0 °C a logarithmic fit in kelvin is used: 1000
        /// Pa gives 37.58 − 4042.9 / (6.908 − 23.577) − 273.15 ≈ 7.0 °C. At or below 0 °C a
        /// quadratic in the logarithm of the pressure divided by 1000 is used. A zero vapour
        /// pressure makes the logarithm infinite.
        /// </summary>
        private double CalculateDewPoint(NordeVexInputData input)
        {
            try
            {
                double warmTemperature = input.Season.Equals(Season.WINTER) ? input.E_Temperature : input.S_Temperature;
                double vaporPressure = CalculateWarmSideVaporPressure(input);
                if (warmTemperature > 0.0)
                {
                    return 37.58 - (4042.9 / (Math.Log(vaporPressure) - 23.5771)) - 273.15;
                }
                double dewPoint = 6.09 + 12.608 * Math.Log(vaporPressure / 1000.0) + 0.4959 * Math.Pow(Math.Log(vaporPressure / 1000.0), 2.0);
                return dewPoint;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Warm-side dew point minus the cold inlet temperature. It is positive when the cold inlet
        /// is below the dew point.
        /// </summary>
        private double CalculateDewPointDifference(NordeVexInputData input)
        {
            try
            {
                double coldTemperature = input.Season.Equals(Season.WINTER) ? input.S_Temperature : input.E_Temperature;
                double dewPoint = CalculateDewPoint(input);
                return dewPoint - coldTemperature;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Dry efficiency in percent: the temperature efficiency as a percentage plus coefficient D
        /// as a percentage of it, capped at 100 and rounded to one decimal. So 0.78 with D = 3
        /// gives 80.34, returned as 80.3.
        /// </summary>
        private double CalculateDryEfficiency(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double efficiency = 0.0;
                double correction = 0.0;
                double temperatureEfficiency = CalculateTemperatureEfficiency(input, side);
                efficiency = temperatureEfficiency * 100.0;
                correction = efficiency * input.GetExtraInput().GetCoefficientD() / 100.0;
                double correctedEfficiency = efficiency + correction;
                double cappedEfficiency = (correctedEfficiency > 100.0) ? 100.0 : correctedEfficiency;
                return Math.Round(cappedEfficiency, 1);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Caps the multiplier at 99 / dry efficiency, so the multiplier times the efficiency
        /// cannot exceed 99 %. At 90 % the cap is 1.1, so a multiplier of 1.2 becomes 1.1 and the
        /// gain is 99 %.
        /// </summary>
        private double CalculateLimitedCondensationMultiplier(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double multiplier = CalculateCondensationMultiplier(input, side);
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                double cap = 99.0 / dryEfficiency;
                                if (multiplier >= cap)
                                {
                                    return cap;
                                }
                                return multiplier;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                double multiplier = CalculateCondensationMultiplier(input, side);
                                double dryEfficiency = CalculateDryEfficiency(input, side);
                                double cap = 99.0 / dryEfficiency;
                                if (multiplier >= cap)
                                {
                                    return cap;
                                }
                                return multiplier;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        private double CalculateCondensingOutletTemperature(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double efficiencyGain = CalculateCondensingEfficiencyGain(input, side);
                                    double result = input.S_Temperature + efficiencyGain * (input.E_Temperature - input.S_Temperature) / 100.0;
                                    return result;
                                }
                                return 0.0;
                            }

                        case ExchangerSide.Exhaust:
                            return 0.0;
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return 0.0;

                        case ExchangerSide.Exhaust:
                            {
                                bool isCondensing = IsCondensing(input, side);
                                bool isSaturated = IsSaturated(input, side);
                                if (isCondensing || isSaturated)
                                {
                                    double efficiencyGain = CalculateCondensingEfficiencyGain(input, side);
                                    double result = input.E_Temperature + efficiencyGain * (input.S_Temperature - input.E_Temperature) / 100.0;
                                    return result;
                                }
                                return 0.0;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// True when the warm side's dry outlet would exceed 100 % relative humidity with its inlet
        /// below 200 °C. The cold side returns the warm side's answer.
        /// </summary>
        private bool IsSaturated(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            return IsSaturated(input, ExchangerSide.Exhaust);

                        case ExchangerSide.Exhaust:
                            {
                                double relativeHumidity = CalculateDryOutletRelativeHumidity(input, side);
                                return relativeHumidity > 100.0 && input.E_Temperature < 200.0;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double relativeHumidity = CalculateDryOutletRelativeHumidity(input, side);
                                return relativeHumidity > 100.0 && input.S_Temperature < 200.0;
                            }

                        case ExchangerSide.Exhaust:
                            return IsSaturated(input, ExchangerSide.Supply);
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return false;
            }
        }

        /// <summary>
        /// True when the cold side's limited multiplier exceeds 1. The warm side returns the cold
        /// side's answer, so both sides agree.
        /// </summary>
        private bool IsCondensing(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double multiplier = CalculateLimitedCondensationMultiplier(input, side);
                                return multiplier > 1.0;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                bool result = IsCondensing(input, ExchangerSide.Supply);
                                return result;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                bool result = IsCondensing(input, ExchangerSide.Exhaust);
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                double multiplier = CalculateLimitedCondensationMultiplier(input, side);
                                return multiplier > 1.0;
                            }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return false;
            }
        }

        /// <summary>
        /// Relative humidity the inlet air would have at its dry outlet temperature. It is not
        /// capped, and IsSaturated relies on values above 100.
        /// </summary>
        private double CalculateDryOutletRelativeHumidity(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double temperature = ExchangerSide.Exhaust.Equals(side) ? input.E_Temperature : input.S_Temperature;
                double relativeHumidity = ExchangerSide.Exhaust.Equals(side) ? input.E_RelativeHumidity : input.S_RelativeHumidity;
                double humidityRatio = CalculateHumidityRatio(temperature, relativeHumidity);
                double saturationPressure = CalculateDryOutletSaturationPressure(input, side);
                double result = 100.0 * (humidityRatio * currentBarometricPressure / (humidityRatio + 0.62198) / saturationPressure);
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Saturation pressure at the dry outlet temperature, with the same fits and pressure
        /// scaling as CalculateOutletSaturationPressure.
        /// </summary>
        private double CalculateDryOutletSaturationPressure(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double dryOutletTemperature = CalculateDryOutletTemperature(input, side);
                double temperatureKelvin = CalculateDryOutletTemperatureKelvin(input, side);
                if (dryOutletTemperature > 0.0)
                {
                    double firstTermExponent = -temperatureKelvin / 32.923061;
                    double secondTermExponent = -1302.8503 / temperatureKelvin;
                    double waterExponent = 20.82648355 - (2948.997118 / temperatureKelvin) - (5.02808 * Math.Log10(temperatureKelvin)) - (29811.33781 * Math.Pow(10.0, firstTermExponent)) + (25.21934913 * Math.Pow(10.0, secondTermExponent));
                    double waterSaturationPressure = currentBarometricPressure * Math.Pow(10.0, waterExponent);
                    return waterSaturationPressure;
                }
                double iceExponent = -0.935424358 - (2484.919038 / temperatureKelvin) + (3.56654 * Math.Log10(temperatureKelvin)) - temperatureKelvin / 311.5359305;
                double iceSaturationPressure = currentBarometricPressure * Math.Pow(10.0, iceExponent);
                return iceSaturationPressure;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Dry outlet temperature: the inlet moved toward the other inlet by the temperature
        /// efficiency as a fraction, without the coefficient D and the 100 % cap that
        /// CalculateDryEfficiency applies.
        /// </summary>
        private double CalculateDryOutletTemperature(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double inletTemperature = ExchangerSide.Exhaust.Equals(side) ? input.E_Temperature : input.S_Temperature;
                double otherInletTemperature = ExchangerSide.Exhaust.Equals(side) ? input.S_Temperature : input.E_Temperature;
                double temperatureEfficiency = CalculateTemperatureEfficiency(input, side);
                double outletTemperature = inletTemperature + temperatureEfficiency * (otherInletTemperature - inletTemperature);
                return outletTemperature;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Prandtl number as a quadratic in the mean temperature; at 20 °C it is 0.718 − 0.004 +
        /// 0.00028 ≈ 0.714.
        /// </summary>
        private double CalculatePrandtlNumber(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double meanTemperature = CalculateMeanTemperature(input, side);
                double prandtlNumber = 7E-07 * Math.Pow(meanTemperature, 2.0) - 0.0002 * meanTemperature + 0.718;
                return prandtlNumber;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Kinematic viscosity in m²/s, linear in the mean temperature; 20 °C gives 15.614 × 10⁻⁶.
        /// </summary>
        private double CalculateKinematicViscosity(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double meanTemperature = CalculateMeanTemperature(input, side);
                double scale = Math.Pow(10.0, -6.0);
                double viscosity = (0.0933 * meanTemperature + 13.748) * scale;
                return viscosity;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Reynolds number from the channel velocity and the hydraulic diameter, which is in mm and
        /// hence divided by 1000. Example: 2 m/s, 3.6 mm and 15.614 × 10⁻⁶ m²/s give about 461.
        /// </summary>
        private double CalculateReynoldsNumber(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double airflow = ExchangerSide.Exhaust.Equals(side) ? input.E_Airflow : input.S_Airflow;
                double temperatureDegree = ExchangerSide.Exhaust.Equals(side) ? input.E_Temperature : input.S_Temperature;
                double humidityPercent = ExchangerSide.Exhaust.Equals(side) ? input.E_RelativeHumidity : input.S_RelativeHumidity;
                double channelVelocity = CalculateChannelVelocity(airflow, humidityPercent, temperatureDegree, input.GetExtraInput(), input.Width);
                double hydraulicDiameter = GetHydraulicDiameter();
                double kinematicViscosity = CalculateKinematicViscosity(input, side);
                double result = channelVelocity * hydraulicDiameter / 1000.0 / kinematicViscosity;
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Laminar Nusselt number as the cube root of 336 + 28.6·Re·Pr·Dh/250, with Dh in mm. Re
        /// 461 and Pr 0.714 give (336 + 135.6)^(1/3) ≈ 7.78.
        /// </summary>
        private double CalculateLaminarNusselt(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double prandtlNumber = CalculatePrandtlNumber(input, side);
                double reynoldsNumber = CalculateReynoldsNumber(input, side);
                double hydraulicDiameter = GetHydraulicDiameter();
                double nusseltNumber = Math.Pow(336.0 + 28.6 * reynoldsNumber * prandtlNumber * (hydraulicDiameter / 250.0), 0.333333);
                return nusseltNumber;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Turbulent Nusselt term 0.027·(Re^0.86 − 100)·Pr^0.4; Re 461 and Pr 0.714 give about
        /// 2.25. Below Re ≈ 212 it turns negative, but it is squared in CalculateNusseltNumber, so
        /// its sign drops out.
        /// </summary>
        private double CalculateTurbulentNusselt(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double reynoldsNumber = CalculateReynoldsNumber(input, side);
                double prandtlNumber = CalculatePrandtlNumber(input, side);
                double result = 0.027 * (Math.Pow(reynoldsNumber, 0.86) - 100.0) * Math.Pow(prandtlNumber, 0.4);
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// A constant, √0.2333… ≈ 0.4830.
        /// </summary>
        private double CalculateGeometryFactorBase()
        {
            try
            {
                return Math.Pow(0.23333333333333334, 0.5);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps the base factor with the same report-and-return-0 handling as the other helpers.
        /// </summary>
        private double CalculateGeometryFactor()
        {
            try
            {
                return CalculateGeometryFactorBase();
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Combines the laminar and turbulent Nusselt numbers as the square root of their sum of
        /// squares, then multiplies by 1 + (Dh/250)^0.6666 and the geometry factor. Example: 7.78
        /// and 2.25 give √65.6 ≈ 8.10, then × 1.0592 × 0.4830 ≈ 4.14.
        /// </summary>
        private double CalculateNusseltNumber(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double hydraulicDiameter = GetHydraulicDiameter();
                double geometryFactor = CalculateGeometryFactor();
                double laminarNusselt = CalculateLaminarNusselt(input, side);
                double turbulentNusselt = CalculateTurbulentNusselt(input, side);
                double sumOfSquares = Math.Pow(laminarNusselt, 2.0) + Math.Pow(turbulentNusselt, 2.0);
                double result = Math.Pow(sumOfSquares, 0.5) * (1.0 + Math.Pow(hydraulicDiameter / 250.0, 0.6666)) * geometryFactor;
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Mean temperature for the air properties: the side's inlet shifted by half of E − S, by
        /// +0.5 or −0.5 depending on season and side. In winter both sides give the midpoint, so S
        /// = 0 and E = 20 give 10 °C.
        /// </summary>
        private double CalculateMeanTemperature(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double inletTemperature = ExchangerSide.Supply.Equals(side) ? input.S_Temperature : input.E_Temperature;
                double offset;
                if ((input.Season.Equals(Season.SUMMER) && ExchangerSide.Supply.Equals(side)) || (input.Season.Equals(Season.WINTER) && ExchangerSide.Exhaust.Equals(side)))
                {
                    offset = -0.5;
                }
                else
                {
                    offset = 0.5;
                }
                double meanTemperature = inletTemperature + offset * (input.E_Temperature - input.S_Temperature);
                return meanTemperature;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Thermal conductivity in W/(m·K), linear in the mean temperature and rounded to six
        /// decimals; 20 °C gives 0.025579.
        /// </summary>
        private double CalculateThermalConductivity(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double meanTemperature = CalculateMeanTemperature(input, side);
                double conductivity = (0.0748 * meanTemperature + 24.083) * Math.Pow(10.0, -3.0);
                return Math.Round(conductivity, 6);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// A fixed 3.6 mm. Callers divide by 1000 wherever metres are needed.
        /// </summary>
        private double GetHydraulicDiameter()
        {
            try
            {
                return 3.6;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Heat transfer coefficient Nu·k/Dh with Dh in metres: 4.14 × 0.025579 / 0.0036 ≈ 29.4
        /// W/(m²·K).
        /// </summary>
        private double CalculateHeatTransferCoefficient(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double nusseltNumber = CalculateNusseltNumber(input, side);
                double thermalConductivity = CalculateThermalConductivity(input, side);
                double hydraulicDiameter = GetHydraulicDiameter();
                return (nusseltNumber * thermalConductivity) / (hydraulicDiameter / 1000.0);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Overall coefficient from the two sides in series plus a fixed extra resistance of 9.09 ×
        /// 10⁻⁷. Two sides at 29.4 give about 14.7.
        /// </summary>
        private double CalculateOverallHeatTransferCoefficient(NordeVexInputData input)
        {
            try
            {
                double supplyCoefficient = CalculateHeatTransferCoefficient(input, ExchangerSide.Supply);
                double exhaustCoefficient = CalculateHeatTransferCoefficient(input, ExchangerSide.Exhaust);
                double result = 1.0 / (1.0 / supplyCoefficient + 1.0 / exhaustCoefficient + 9.090909090909091E-07);
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Number of transfer units per side. The winter supply and the summer exhaust derive it
        /// from the empirical efficiency as ε / (1 − ε), so 0.8 gives 4. The other side uses U ×
        /// blocks × plateCount × 0.0625 m², divided by its heat capacity rate rounded to 0.1 W/K.
        /// </summary>
        private double CalculateTransferUnits(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double empiricalEfficiency = CalculateEmpiricalEfficiency(input.S_Airflow, input.S_RelativeHumidity, input.S_Temperature, input.GetExtraInput(), input.Width);
                                double result = 1.0 / (1.0 / empiricalEfficiency - 1.0);
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                double overallCoefficient = CalculateOverallHeatTransferCoefficient(input);
                                double blockCount = CalculateBlockCount(input.Width);
                                double heatCapacityRate = Math.Round(CalculateHeatCapacityRate(input.E_Airflow, input.E_RelativeHumidity, input.E_Temperature), 1);
                                // Example: 1200 mm gives 3 blocks of 400 mm, and (400 − 22) / 2 =
                                // 189.
                                double plateCount = Math.Round((input.Width / blockCount - 22.0) / 2.0);
                                // 250² / 1000² is 0.0625, so each counted unit adds 0.0625 m² to
                                // the product.
                                double result = (overallCoefficient * 1.0 * blockCount * plateCount * (Math.Pow(250.0, 2.0) / Math.Pow(1000.0, 2.0))) / heatCapacityRate;
                                return result;
                            }
                    }
                }
                else
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double overallCoefficient = CalculateOverallHeatTransferCoefficient(input);
                                double blockCount = CalculateBlockCount(input.Width);
                                double heatCapacityRate = Math.Round(CalculateHeatCapacityRate(input.S_Airflow, input.S_RelativeHumidity, input.S_Temperature), 1);
                                double plateCount = Math.Round((input.Width / blockCount - 22.0) / 2.0);
                                double result = (overallCoefficient * 1.0 * blockCount * plateCount * (Math.Pow(250.0, 2.0) / Math.Pow(1000.0, 2.0))) / heatCapacityRate;
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                double empiricalEfficiency = CalculateEmpiricalEfficiency(input.E_Airflow, input.E_RelativeHumidity, input.E_Temperature, input.GetExtraInput(), input.Width);
                                double result = 1.0 / (1.0 / empiricalEfficiency - 1.0);
                                return result;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Empirical effectiveness from the channel velocity: 0.973 × 0.86 × v^−0.06, times 0.99
        /// for model numbers below 25. At 2 m/s a larger model gives about 0.803.
        /// </summary>
        private double CalculateEmpiricalEfficiency(double m3h, double humidity, double temperature, CounterflowModel dat, double width)
        {
            try
            {
                double channelVelocity = CalculateChannelVelocity(m3h, humidity, temperature, dat, width);
                double modelFactor = (dat.Number < 25) ? 0.99 : 1.0;
                double efficiency = 0.973 * (86.0 * Math.Pow(channelVelocity, -0.06) / 100.0 * modelFactor);
                return efficiency;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Channel velocity in m/s: standard-density airflow through 0.45 × model height × usable
        /// width, all in metres, divided by 3600. The usable width loses 5 mm per 500 mm block for
        /// model numbers of 80 or more and for Kombi, Quarto or Hexa models. Plain models below 25
        /// lose 10 mm per block instead. A plain model numbered 20 at 1000 mm has 2 blocks and 980
        /// mm usable.
        /// </summary>
        private double CalculateChannelVelocity(double portataM3hCentogradi, double humidityPercent, double temperatureDegree, CounterflowModel device, double larghezza)
        {
            try
            {
                double actualAirflow = CalculateActualAirflow(portataM3hCentogradi, humidityPercent, temperatureDegree, true);
                double blockCount = CalculateBlockCount(larghezza);
                // At most one of the two losses is nonzero for any model; a Kombi, Quarto or Hexa
                // model only ever takes the 5 mm loss.
                double largeModelLoss = (device.Number < 80 && !device.IsKombi && !device.IsQuarto && !device.IsHexa) ? 0.0 : (5.0 * blockCount);
                double smallModelLoss = (device.Number < 25 && !device.IsKombi && !device.IsQuarto && !device.IsHexa) ? (10.0 * blockCount) : 0.0;
                double velocity = actualAirflow / (0.45 * (device.GetHeight() / 1000.0) * (larghezza - largeModelLoss - smallModelLoss) / 1000.0) / 3600.0;
                return velocity;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Counterflow effectiveness–NTU relation for the side that carries its own transfer units:
        /// the winter supply or the summer exhaust. It is (1 − e^(−(1−C)N)) / (1 − C·e^(−(1−C)N)),
        /// or N / (1 + N) when C is exactly 1. The other side takes that effectiveness times the
        /// first side's capacity ratio.
        /// </summary>
        private double CalculateEffectiveness(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                double capacityRatio = CalculateCapacityRatio(input, side);
                double transferUnits = CalculateTransferUnits(input, side);
                if (input.Season.Equals(Season.WINTER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                if (capacityRatio == 1.0)
                                {
                                    return transferUnits / (1.0 + transferUnits);
                                }
                                // Example: C = 0.9 and N = 4 give e^(−0.4) ≈ 0.670 and (1 − 0.670)
                                // / (1 − 0.603) ≈ 0.831.
                                double exponent = Math.Exp(-(1.0 - capacityRatio) * transferUnits);
                                double result = (1.0 - exponent) / (1.0 - capacityRatio * exponent);
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                // Example: 0.831 × 0.9 ≈ 0.748.
                                double result = CalculateEffectiveness(input, ExchangerSide.Supply) * CalculateCapacityRatio(input, ExchangerSide.Supply);
                                return result;
                            }
                    }
                }
                else if (input.Season.Equals(Season.SUMMER))
                {
                    switch (side)
                    {
                        case ExchangerSide.Supply:
                            {
                                double result = CalculateEffectiveness(input, ExchangerSide.Exhaust) * CalculateCapacityRatio(input, ExchangerSide.Exhaust);
                                return result;
                            }

                        case ExchangerSide.Exhaust:
                            {
                                if (capacityRatio == 1.0)
                                {
                                    return transferUnits / (1.0 + transferUnits);
                                }
                                double val = Math.Exp(-(1.0 - capacityRatio) * transferUnits);
                                double result = (1.0 - val) / (1.0 - capacityRatio * val);
                                return result;
                            }
                    }
                }
                return 0.0;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Returns the effectiveness through 1 − (C − 1) / (C − (1 − Cε) / (1 − ε)), which
        /// simplifies to ε itself, so C = 0.9 and ε = 0.8 give 0.8. A C of exactly 1 returns
        /// 0.9999, and PD_3 plates divide the result by 1.0495.
        /// </summary>
        private double CalculateTemperatureEfficiency(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool isPD3mm = input.PlatesDistance.Equals(PlatesDistance.PD_3);
                double capacityRatio = CalculateCapacityRatio(input, side);
                double effectiveness = CalculateEffectiveness(input, side);
                if (capacityRatio == 1.0)
                {
                    return 0.9999;
                }
                double efficiency = 1.0 - (capacityRatio - 1.0) / (capacityRatio - Math.Pow((1.0 - capacityRatio * effectiveness) / (1.0 - effectiveness), 1.0));
                if (isPD3mm)
                {
                    // PD_3 example: 0.8 / 1.0495 ≈ 0.762.
                    efficiency /= 1.0495;
                }
                return efficiency;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Massflow: the actual airflow times the density at the same conditions. The density
        /// cancels, so the result is the airflow times 1.2, and 1000 gives 1200.
        /// </summary>
        private double CalculateMassflow(double portataM3hCentogradi, double humidityPercent, double temperatureDegree)
        {
            try
            {
                double actualAirflow = CalculateActualAirflow(portataM3hCentogradi, humidityPercent, temperatureDegree, false);
                double airDensity = CalculateAirDensity(temperatureDegree, humidityPercent);
                return actualAirflow * airDensity;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// The dry-air part of the massflow, m / (1 + x).
        /// </summary>
        private double CalculateDryAirMassflow(double portataM3hCentogradi, double humidityPercent, double temperatureDegree)
        {
            try
            {
                double massflow = CalculateMassflow(portataM3hCentogradi, humidityPercent, temperatureDegree);
                double humidityRatio = CalculateHumidityRatio(temperatureDegree, humidityPercent);
                return massflow / (1.0 + humidityRatio);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// The water-vapour part: total massflow minus dry-air massflow.
        /// </summary>
        private double CalculateVaporMassflow(double airflow, double humidityPercent, double temperatureDegree)
        {
            try
            {
                double massflow = CalculateMassflow(airflow, humidityPercent, temperatureDegree);
                double dryAirMassflow = CalculateDryAirMassflow(airflow, humidityPercent, temperatureDegree);
                return massflow - dryAirMassflow;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Mass-weighted specific heat of moist air in kJ/(kg·K), using 1.006 for dry air and 1.8
        /// for vapour.
        /// </summary>
        private double CalculateSpecificHeat(double airflow, double humidityPercent, double temperatureDegree)
        {
            try
            {
                double massflow = CalculateMassflow(airflow, humidityPercent, temperatureDegree);
                double dryAirMassflow = CalculateDryAirMassflow(airflow, humidityPercent, temperatureDegree);
                double vaporMassflow = CalculateVaporMassflow(airflow, humidityPercent, temperatureDegree);
                // Example: 1188 kg/h of dry air and 12 kg/h of vapour give (1195.1 + 21.6) / 1200
                // ≈ 1.014.
                double result = (1.006 * dryAirMassflow + 1.8 * vaporMassflow) / massflow;
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Heat capacity rate in W/K: kg/h times kJ/(kg·K) divided by 3.6. So 1200 kg/h at 1.014
        /// gives about 338.
        /// </summary>
        private double CalculateHeatCapacityRate(double airflow, double humidityPercent, double temperatureDegree)
        {
            try
            {
                double massflow = CalculateMassflow(airflow, humidityPercent, temperatureDegree);
                double specificHeat = CalculateSpecificHeat(airflow, humidityPercent, temperatureDegree);
                return massflow * specificHeat / 3.6;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// The requested side's heat capacity rate over the other side's. Equal rates give exactly
        /// 1, which CalculateEffectiveness and CalculateTemperatureEfficiency handle separately.
        /// </summary>
        private double CalculateCapacityRatio(NordeVexInputData input, ExchangerSide side)
        {
            try
            {
                bool isSupply = side.Equals(ExchangerSide.Supply);
                double ratio = 0.0;
                double supplyCapacityRate = CalculateHeatCapacityRate(input.S_Airflow, input.S_RelativeHumidity, input.S_Temperature);
                double exhaustCapacityRate = CalculateHeatCapacityRate(input.E_Airflow, input.E_RelativeHumidity, input.E_Temperature);
                if (isSupply)
                {
                    ratio = supplyCapacityRate / exhaustCapacityRate;
                }
                else
                {
                    ratio = exhaustCapacityRate / supplyCapacityRate;
                }
                return ratio;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Moist-air enthalpy in kJ/kg from temperature and relative humidity. Example: 20 °C with
        /// x = 0.0073 gives 20.12 + 0.0073 × 2537 ≈ 38.6.
        /// </summary>
        private double CalculateEnthalpy(double temperatureDegree, double humidityPercent)
        {
            try
            {
                double humidityRatio = CalculateHumidityRatio(temperatureDegree, humidityPercent);
                return 1.006 * temperatureDegree + humidityRatio * (2501.0 + 1.8 * temperatureDegree);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Moist-air density p(1 + x) / (1 + 1.6078x) / (287.055 T) at the current barometric
        /// pressure. Dry air at 20 °C and 101325 Pa gives about 1.204 kg/m³.
        /// </summary>
        private double CalculateAirDensity(double temperatureDegree, double coolingInputHumidityPercent)
        {
            try
            {
                double temperatureKelvin = 273.15 + temperatureDegree;
                double humidityRatio = CalculateHumidityRatio(temperatureDegree, coolingInputHumidityPercent);
                return currentBarometricPressure * (1.0 + humidityRatio) / (1.0 + 1.6078 * humidityRatio) / (287.055 * temperatureKelvin);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Humidity ratio in kg/kg: 0.62198·pv / (p − pv), where pv is the saturation pressure × RH
        /// / 100.
        /// </summary>
        private double CalculateHumidityRatio(double temperatureDegree, double humidityPercent)
        {
            try
            {
                double saturationPressure = CalculateSaturationPressure(temperatureDegree);
                return 0.62198 * (saturationPressure * humidityPercent / 100.0 / (currentBarometricPressure - saturationPressure * humidityPercent / 100.0));
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Saturation pressure for a temperature in °C. The kelvin value comes from the unit
        /// provider, rounded to 0.1 K with midpoints away from zero. The water fit applies above 0
        /// °C and the ice fit otherwise, and the power of ten is multiplied by the current
        /// barometric pressure.
        /// </summary>
        private double CalculateSaturationPressure(double temperatureDegree)
        {
            double result;
            try
            {
                // Rounding makes nearby temperatures share a value: 20.04 °C and 20.09 °C both map
                // to 293.2 K.
                double temperatureKelvin = Math.Round(physicalQuantities.Convert(physicalQuantities.Celsius, physicalQuantities.Kelvin, temperatureDegree), 1, MidpointRounding.AwayFromZero);
                double log10Kelvin = Math.Log10(temperatureKelvin);
                // The branch tests the Celsius value, so exactly 0 °C takes the ice fit.
                if (temperatureDegree > 0.0)
                {
                    double firstPowerTerm = Math.Pow(10.0, -temperatureKelvin / 32.923061);
                    double secondPowerTerm = Math.Pow(10.0, -1302.8503 / temperatureKelvin);
                    double waterExponent = 20.82648355 - (2948.997118 / temperatureKelvin) - (5.02808 * log10Kelvin) - (29811.33781 * firstPowerTerm) + (25.21934913 * secondPowerTerm);
                    result = currentBarometricPressure * Math.Pow(10.0, waterExponent);
                    return result;
                }
                double iceExponent = -0.935424358 - (2484.919038 / temperatureKelvin) + (3.56654 * log10Kelvin) - temperatureKelvin / 311.5359305;
                result = currentBarometricPressure * Math.Pow(10.0, iceExponent);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Only requests a garbage collection. No field is released or reset, so the calculator
        /// stays usable afterwards.
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
        }

        /// <summary>
        /// Walks from the warm inlet state toward the cold inlet until the moist-air enthalpy drops
        /// to targetEnthalpy, and returns that temperature. While unsaturated, temperature and
        /// ratio move in steps of 1 % of the way toward tInput and its saturation ratio. Once
        /// saturated, the temperature falls 0.05 K per step along the saturation curve. With
        /// tAspired 22 and tInput −5, steps are 0.27 K. No step limit is set, and humidityPercent
        /// receives a humidity ratio.
        /// </summary>
        private double CalculateCondensationTemperature(double tInput, double tAspired, double humidityPercent, double targetEnthalpy, double pressure)
        {
            try
            {
                // The starting state counts as saturated when its ratio already exceeds the
                // saturation ratio at tAspired and tAspired is below 100 °C.
                double hEta = CalculateSaturationHumidityRatio(tAspired, 100.0, pressure);
                bool saturated = tAspired < 100.0 && humidityPercent > hEta;
                double fraction = 0.0;
                double h = CalculateSaturationHumidityRatio(tInput, 100.0, pressure);
                double temperature = tAspired;
                double humidity = humidityPercent;
                double enthalpy = CalculateMoistAirEnthalpy(temperature, humidity, pressure);
                // The enthalpy is recomputed on each pass, so the loop stops at the first state at
                // or below the target, at most one step past it.
                while (enthalpy > targetEnthalpy)
                {
                    if (!saturated)
                    {
                        temperature = tAspired - fraction * (tAspired - tInput);
                        humidity = humidityPercent - fraction * (humidityPercent - h);
                        fraction += 0.01;
                        saturated = (temperature < 100.0 && humidity > CalculateSaturationHumidityRatio(temperature, 100.0, pressure));
                    }
                    else
                    {
                        temperature -= 0.05;
                        humidity = CalculateSaturationHumidityRatio(temperature, 100.0, pressure);
                    }
                    enthalpy = CalculateMoistAirEnthalpy(temperature, humidity, pressure);
                }
                return temperature;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Saturation pressure for a temperature in °C with the scaling pressure passed in. The
        /// kelvin value is not rounded here, and the ice fit applies at or below 0 °C.
        /// </summary>
        private double CalculateSaturationPressureAt(double temperatureDegree, double pressure)
        {
            try
            {
                double temperatureKelvin = temperatureDegree + 273.15;
                if (temperatureDegree > 0.0)
                {
                    double waterExponent = 20.82648355 - (2948.997118 / temperatureKelvin) - (5.02808 * Math.Log10(temperatureKelvin)) - Math.Pow(298113.37810000003, -(temperatureKelvin / 32.923061)) + Math.Pow(252.1934913, -(1302.8503 / temperatureKelvin));
                    return pressure * Math.Pow(10.0, waterExponent);
                }
                double iceExponent = -0.935424358 - (2484.919038 / temperatureKelvin) + (3.56654 * Math.Log10(temperatureKelvin)) - temperatureKelvin / 311.5359305;
                return pressure * Math.Pow(10.0, iceExponent);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Humidity ratio for a relative humidity in percent at the given pressure; passing 100
        /// gives the saturation ratio.
        /// </summary>
        private double CalculateSaturationHumidityRatio(double temperatureDegree, double humidityPercent, double pressure)
        {
            try
            {
                double vaporPressure = humidityPercent / 100.0 * CalculateSaturationPressureAt(temperatureDegree, pressure);
                return 0.62198 * vaporPressure / (pressure - vaporPressure);
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        /// <summary>
        /// Enthalpy of moist air whose humidityRatio may exceed saturation. Unsaturated air, or air
        /// at 100 °C or above, uses the plain formula. From 0 °C up, the excess over saturation
        /// adds 4.19·t per kg of excess; below 0 °C it adds 2.05·t − 334, which lowers the
        /// enthalpy.
        /// </summary>
        private double CalculateMoistAirEnthalpy(double t, double humidityRatio, double pressure)
        {
            try
            {
                double saturationHumidityRatio = CalculateSaturationHumidityRatio(t, 100.0, pressure);
                double result;
                if (t >= 100.0 || humidityRatio < saturationHumidityRatio)
                {
                    result = 1.006 * t + humidityRatio * (2501.0 + 1.8 * t);
                }
                else if (t >= 0.0)
                {
                    result = 1.006 * t + saturationHumidityRatio * (2501.0 + 1.8 * t) + (humidityRatio - saturationHumidityRatio) * 4.19 * t;
                }
                else
                {
                    // Example at −5 °C: each kg of excess adds 2.05 × −5 − 334 = −344.25.
                    result = 1.006 * t + saturationHumidityRatio * (2501.0 + 1.8 * t) + (humidityRatio - saturationHumidityRatio) * (2.05 * t - 334.0);
                }
                return result;
            }
            catch (Exception e)
            {
                RaiseExceptionCatched(new ExceptionCatchedEventArgs(e));
                return 0.0;
            }
        }

        #endregion
    }
}
