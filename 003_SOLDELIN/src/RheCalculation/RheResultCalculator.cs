/*
 * Computes outlet air states, heat and moisture recovery, leakage and an energy figure for the
 * wheel unit described by a DorviRixResultData, and writes them back into the same object.
 * Calculate runs a fixed chain. Initialize builds a new VentilationUnit and fills both inlet
 * AirStates at a station pressure derived from altitude. The heat-transfer steps then set outlet
 * temperatures, transferred moisture and outlet enthalpies, followed by three single-value steps
 * and WriteResults. The steps share state only through the unit field, and each reads what earlier
 * steps stored. Winter and summer branches mirror each other by flipping signs and swapping
 * multiplication and division by the flow ratio; any other season throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using AirSystem.Components;
using AirSystem.Loads;
using AirSystem.Psychrometrics;
using App.RollingResistance;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Enums;
using PolynomialMath;
using PsychroLib;
using VentilationControl;

namespace RheCalculation
{
    /// <summary>
    /// Besides the readonly psychrometrics helper, an instance keeps only the unit field, which
    /// every Calculate call replaces; the two static tables are shared by all instances.
    /// </summary>
    internal class RheResultCalculator
    {
        /// <summary>
        /// Uses SI units: temperatures in °C, pressures in Pa, altitude in m, and humidity ratios
        /// returned in kg/kg. That is why humidity ratios are multiplied by 1000 before they are
        /// stored on an AirState.
        /// </summary>
        private readonly Psychrometrics psychrometrics;

        private VentilationUnit unit;

        /// <summary>
        /// Keyed by motor drive code. Initialize divides the matched value by 1000 and stores it as
        /// the wheel mass, which UpdateNoiseLevel later halves.
        /// </summary>
        internal static readonly Dictionary<string, double> motorDriveEfficiencies;

        /// <summary>
        /// Coefficients of the polynomial that turns a source outlet enthalpy back into a
        /// temperature once that outlet passes 98.5% relative humidity.
        /// </summary>
        private static readonly double[] temperatureCoefficients;

        public RheResultCalculator()
        {
            psychrometrics = new Psychrometrics(UnitSystem.SI);
        }

        /// <summary>
        /// Each step reads values the previous steps stored on unit, so the order cannot change.
        /// Initialize reads data and WriteResults overwrites it, so input fields such as S_Airflow
        /// or S_Massflow hold recomputed values afterwards.
        /// </summary>
        public void Calculate(ref DorviRixResultData data)
        {
            Initialize(ref data);
            CalculateHeatTransfer();
            UpdateThermalCapacity();
            UpdateViscosity();
            UpdateNoiseLevel();
            WriteResults(ref data);
        }

        private void Initialize(ref DorviRixResultData data)
        {
            // A fresh unit per call keeps results from an earlier calculation out of this one.
            unit = new VentilationUnit();
            IEldaRiaInputConfiguration configuration = data.InputConfiguration;
            IEldaRiaInputWheelConfiguration wheel = configuration.Wheel;
            unit.SetWheelType(wheel.WheelType);
            unit.WheelSurfaceType = wheel.WheelSurfaceType;
            unit.WheelWaveHeight = wheel.WheelWaveHeight;
            unit.WheelWidth = wheel.WheelWidth;
            unit.SetWheelDiameter(wheel.WheelDiameter);
            unit.SetWheelLoad(data.GetAnnularWheelArea());
            IEldaRiaInputCasingConfiguration casing = configuration.Casing;
            // A purge sector with the larger purge gives 10, a plain purge sector gives 5, and no
            // purge gives 0. UpdateViscosity divides this by 5, so leakage is scaled by 2, 1 or 0.
            unit.SetWheelWeight(casing.IsPurgeSector ? (casing.WithLargerPurge ? 10 : 5) : 0);
            unit.PressureDifferentialInPa = data.PressureDifference;
            unit.Season = data.Season;
            if (configuration.IsMotorDrive)
            {
                EldaRiaResultConfiguration resultConfiguration = data.ResultConfiguration;
                // The null-conditional chain yields null when any link is missing, which then
                // falls through to the 0.37 default below.
                string motorDriveCode = resultConfiguration?.MotorDrive?.MotorDrive?.Code;
                double efficiency;
                if (!string.IsNullOrEmpty(motorDriveCode) && motorDriveEfficiencies.TryGetValue(motorDriveCode, out efficiency))
                {
                    // A table value of 550 is stored as 0.55.
                    unit.SetWheelMass(efficiency / 1000.0);
                }
                else
                {
                    unit.SetWheelMass(0.37);
                }
            }
            else
            {
                unit.SetWheelMass(0.37);
            }
            // Air states must be set first, because every flow method divides or multiplies by the
            // density stored on each inlet.
            InitializeAirStates(ref data);
            // Exactly one flow form is treated as given: mass flow, airflow, or airflow taken as
            // actual airflow. The other two are derived from it.
            if (data.IsMassflow)
            {
                ApplyMassFlows(ref data);
            }
            else if (data.UseStandardAirflow)
            {
                ApplyVolumeFlows(ref data);
            }
            else
            {
                // When neither mass nor standard airflow is chosen, the entered airflow is treated
                // as the actual airflow, and ApplyDryAirFlow derives the rest from it.
                data.S_ActualAirflow = data.S_Airflow;
                data.E_ActualAirflow = data.E_Airflow;
                ApplyActualFlows(ref data);
            }
            // Runs after the flows so that both inlets are complete before the heat-transfer steps
            // read dew point and enthalpy.
            CompleteAirState(unit.Supply.GetInletPort());
            CompleteAirState(unit.Exhaust.GetInletPort());
        }

        /// <summary>
        /// Stores reference pressures and constants on the wheel geometry object under its
        /// load-named setters. Later steps read them back from there, mainly the station pressure
        /// via GetCoolingLoad.
        /// </summary>
        private void InitializeAirStates(ref DorviRixResultData data)
        {
            LoadTotals geometry = unit.GetWheelGeometry();
            // The latent load slot receives the standard atmospheric pressure at 0 m altitude.
            geometry.SetLatentLoad(psychrometrics.GetStandardAtmPressure(0.0));
            // The sensible load slot receives the height above sea level, which the next line
            // reads as the altitude.
            geometry.SetSensibleLoad(data.HeightAboveSeaLevel);
            // Station pressure from the sea-level pressure and the altitude at 20 °C. This value
            // is the pressure passed to every later psychrometric call.
            geometry.SetCoolingLoad(psychrometrics.GetStationPressure(geometry.GetLatentLoad(), geometry.GetSensibleLoad(), 20.0));
            // Humidity ratio in g/kg for 20 °C and 50% relative humidity at the sea-level
            // pressure.
            geometry.SetHeatingLoad(1000.0 * psychrometrics.GetHumRatioFromRelHum(20.0, 0.5, geometry.GetLatentLoad()));
            // This constant is the divisor between mass flow and flow rate in all three flow
            // methods.
            geometry.SetTotalLoad(1.2039999961853027);
            InitializeAirState(unit.Supply.GetInletPort(), data.S_Temperature, data.S_RelativeHumidity, geometry.GetCoolingLoad());
            InitializeAirState(unit.Exhaust.GetInletPort(), data.E_Temperature, data.E_RelativeHumidity, geometry.GetCoolingLoad());
        }

        private void InitializeAirState(AirState state, double temperature, double relativeHumidity, double pressure)
        {
            state.SetTemperature(temperature);
            state.SetRelativeHumidity(relativeHumidity);
            // Humidity ratio in g/kg at the given pressure.
            state.SetHumidityRatio(1000.0 * psychrometrics.GetHumRatioFromRelHum(state.GetTemperature(), state.GetRelativeHumidityFraction(), pressure));
            // The latent heat slot holds the moist-air density. The flow methods use it to convert
            // between mass flow and dry air flow.
            state.SetLatentHeat(psychrometrics.GetMoistAirDensity(state.GetTemperature(), state.GetHumidityRatioPerKg(), pressure));
        }

        private void ApplyMassFlows(ref DorviRixResultData data)
        {
            ApplyMassFlow(unit.Supply.GetInletPort(), data.S_Massflow);
            ApplyMassFlow(unit.Exhaust.GetInletPort(), data.E_Massflow);
        }

        /// <summary>
        /// The mass flow is given. For example, 2408 with the 1.204 constant gives a flow rate of
        /// 2000; with a density of 1.2 it gives a dry air flow of about 2006.7.
        /// </summary>
        private void ApplyMassFlow(AirState state, double massFlow)
        {
            state.SetMaximumFlowRate(massFlow);
            state.SetFlowRate(state.GetMaximumFlowRate() / unit.GetWheelGeometry().GetTotalLoad());
            state.SetDryAirFlow(state.GetMaximumFlowRate() / state.GetLatentHeat());
        }

        private void ApplyVolumeFlows(ref DorviRixResultData data)
        {
            ApplyVolumeFlow(unit.Supply.GetInletPort(), data.S_Airflow);
            ApplyVolumeFlow(unit.Exhaust.GetInletPort(), data.E_Airflow);
        }

        /// <summary>
        /// The flow rate is given. The mass flow is the flow rate times the constant, and the dry
        /// air flow is the mass flow divided by the density.
        /// </summary>
        private void ApplyVolumeFlow(AirState state, double flowRate)
        {
            state.SetFlowRate(flowRate);
            state.SetMaximumFlowRate(state.GetFlowRate().Value * unit.GetWheelGeometry().GetTotalLoad());
            state.SetDryAirFlow(state.GetMaximumFlowRate() / state.GetLatentHeat());
        }

        private void ApplyActualFlows(ref DorviRixResultData data)
        {
            ApplyDryAirFlow(unit.Supply.GetInletPort(), data.S_ActualAirflow);
            ApplyDryAirFlow(unit.Exhaust.GetInletPort(), data.E_ActualAirflow);
        }

        /// <summary>
        /// The dry air flow is given. The mass flow is the dry air flow times the density, and the
        /// flow rate is the mass flow divided by the constant.
        /// </summary>
        private void ApplyDryAirFlow(AirState state, double dryAirFlow)
        {
            state.SetDryAirFlow(dryAirFlow);
            state.SetMaximumFlowRate(state.GetDryAirFlow() * state.GetLatentHeat());
            state.SetFlowRate(state.GetMaximumFlowRate() / unit.GetWheelGeometry().GetTotalLoad());
        }

        /// <summary>
        /// Adds derived values at station pressure. The enthalpy slot receives the dew point, and
        /// the specific heat slot receives the moist-air enthalpy in kJ/kg, since the library
        /// returns J/kg.
        /// </summary>
        private void CompleteAirState(AirState state)
        {
            double pressure = unit.GetWheelGeometry().GetCoolingLoad();
            state.SetWetBulbTemperature(psychrometrics.GetTWetBulbFromRelHum(state.GetTemperature(), state.GetRelativeHumidityFraction(), pressure));
            state.SetHumidityRatio(1000.0 * psychrometrics.GetHumRatioFromRelHum(state.GetTemperature(), state.GetRelativeHumidityFraction(), pressure));
            // CalculateCondensation compares an outlet temperature against this stored dew point.
            state.SetEnthalpy(psychrometrics.GetTDewPointFromHumRatio(state.GetTemperature(), state.GetHumidityRatioPerKg(), pressure));
            state.SetSpecificHeat(psychrometrics.GetMoistAirEnthalpy(state.GetTemperature(), state.GetHumidityRatioPerKg()) / 1000.0);
        }

        /// <summary>
        /// The two rolling-resistance calls run before the outlet steps that read the unit's
        /// temperature rise. The remaining calls each need the values stored by the one before.
        /// </summary>
        private void CalculateHeatTransfer()
        {
            TyreRollingResistance.UpdateHeatFlows(unit);
            TyreRollingResistance.UpdateTemperature(unit);
            CalculateOutletTemperatures();
            CalculateHumidityTransfer();
            CalculateCondensation();
            CalculateMoistureBalance();
            CalculateOutletStates();
        }

        /// <summary>
        /// Winter heats the supply and cools the exhaust; summer does the reverse. Only the exhaust
        /// change is scaled by the flow ratio.
        /// </summary>
        private void CalculateOutletTemperatures()
        {
            double temperatureRise = unit.GetWeightedTemperatureRise();
            DuctSegment supply = unit.Supply;
            DuctSegment exhaust = unit.Exhaust;
            switch (unit.Season)
            {
                case DorviRixSeason.WINTER:
                    supply.GetOutletPort().SetTemperature(supply.GetInletPort().GetTemperature() + temperatureRise);
                    // Supply inlet −5 with a rise of 15 gives 10. Exhaust inlet 22 with ratio 1.1
                    // gives 22 − 16.5 = 5.5.
                    exhaust.GetOutletPort().SetTemperature(exhaust.GetInletPort().GetTemperature() - temperatureRise * unit.GetFlowRatio());
                    break;
                case DorviRixSeason.SUMMER:
                    supply.GetOutletPort().SetTemperature(supply.GetInletPort().GetTemperature() - temperatureRise);
                    exhaust.GetOutletPort().SetTemperature(exhaust.GetInletPort().GetTemperature() + temperatureRise * unit.GetFlowRatio());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
            // The outlet mass flow equals the inlet mass flow, so later energy terms can use
            // either port.
            supply.GetOutletPort().SetMaximumFlowRate(supply.GetInletPort().GetMaximumFlowRate());
            exhaust.GetOutletPort().SetMaximumFlowRate(exhaust.GetInletPort().GetMaximumFlowRate());
        }

        private void CalculateHumidityTransfer()
        {
            double rollingTerm = TyreRollingResistance.ComputeRollingForce(unit) + TyreRollingResistance.ComputeLoadTerm(unit, unit.GetTemperatureRise());
            double slipTerm = TyreRollingResistance.ComputeSlipResistance(unit);
            // The humidity percent is 0 when the unit is within tolerance. The slip term is added
            // only when the humidity difference is positive, and the result is capped at 95.
            unit.SetHumidityPercent(Math.Min(unit.IsWithinTolerance() ? 0.0 : (unit.GetHumidityDifference() <= 0.0 ? rollingTerm : rollingTerm + slipTerm), 95.0));
            switch (unit.Season)
            {
                case DorviRixSeason.WINTER:
                    // The same mirror as for temperatures: winter divides by the flow ratio and
                    // summer multiplies. With fraction 0.6, difference 5 and ratio 1.25, winter
                    // gives 2.4 and summer 3.75.
                    unit.SetAirDensity(unit.GetHumidityFraction() * unit.GetHumidityDifference() / unit.GetFlowRatio());
                    break;
                case DorviRixSeason.SUMMER:
                    unit.SetAirDensity(unit.GetHumidityFraction() * unit.GetHumidityDifference() * unit.GetFlowRatio());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
        }

        private void CalculateCondensation()
        {
            // Reset first, so the method leaves 0 when there is no condensation.
            unit.SetPressureLoss(0.0);
            DuctSegment source = unit.GetSourceStream();
            // Continues only when the source outlet temperature is below the inlet dew point
            // stored in the enthalpy slot. A NaN comparison also returns here.
            if (!(source.GetOutletPort().GetTemperature() < source.GetInletPort().GetEnthalpy()))
            {
                return;
            }
            // Saturated humidity ratio in g/kg at the outlet temperature, at 100% relative
            // humidity.
            double saturatedHumidityRatio = 1000.0 * psychrometrics.GetHumRatioFromRelHum(source.GetOutletPort().GetTemperature(), 1.0, unit.GetWheelGeometry().GetCoolingLoad());
            double excessHumidity = source.GetInletPort().GetHumidityRatio() - saturatedHumidityRatio;
            switch (unit.Season)
            {
                case DorviRixSeason.WINTER:
                    // Winter weights the excess by SurfaceFactors and summer by SurfaceOffsets.
                    // Both are indexed by the wheel surface type, and the flow ratio is applied in
                    // the same mirrored way as above.
                    unit.SetPressureLoss(excessHumidity * (1.0 - unit.GetHumidityFraction()) * TyreRollingResistance.SurfaceFactors[unit.WheelSurfaceType] / unit.GetFlowRatio());
                    break;
                case DorviRixSeason.SUMMER:
                    unit.SetPressureLoss(excessHumidity * (1.0 - unit.GetHumidityFraction()) * TyreRollingResistance.SurfaceOffsets[unit.WheelSurfaceType] * unit.GetFlowRatio());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
        }

        private void CalculateMoistureBalance()
        {
            // The transferred moisture is the sum of the transfer and condensation terms, capped
            // at 95% of the humidity rise.
            unit.SetFlowRateLitres(Math.Min(unit.GetAirDensity() + unit.GetPressureLoss(), unit.GetHumidityRise() * 95.0 / 100.0));
            DuctSegment sink = unit.GetSinkStream();
            double saturatedHumidityRatio = 1000.0 * psychrometrics.GetHumRatioFromRelHum(sink.GetOutletPort().GetTemperature(), 0.985, unit.GetWheelGeometry().GetCoolingLoad());
            // The sink inlet humidity plus the transferred amount is kept at 0 or above, and then
            // capped at the 98.5% value.
            sink.GetOutletPort().SetHumidityRatio(Math.Min(Math.Max(sink.GetInletPort().GetHumidityRatio() + unit.GetFlowRateLitres(), 0.0), saturatedHumidityRatio));
            // The alias heat rate is the humidity-ratio change the sink outlet actually received
            // after clamping.
            DuctSegment sinkAlias = unit.GetSinkStreamAlias();
            sinkAlias.SetHeatRate(sinkAlias.GetOutletPort().GetHumidityRatio() - sinkAlias.GetInletPort().GetHumidityRatio());
            switch (unit.Season)
            {
                case DorviRixSeason.WINTER:
                    // The source stream gets the opposite change, scaled by the flow ratio in the
                    // seasonal direction.
                    unit.GetSourceStreamAlias().SetHeatRate(-sinkAlias.GetHeatRate() * unit.GetFlowRatio());
                    break;
                case DorviRixSeason.SUMMER:
                    unit.GetSourceStreamAlias().SetHeatRate(-sinkAlias.GetHeatRate() / unit.GetFlowRatio());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
            DuctSegment supply = unit.Supply;
            // The supply temperature slot receives the heat rate in kW times the inlet mass flow.
            // The exhaust gets its negative, and WriteResults reports both as condensation.
            supply.SetTemperature(supply.GetHeatRateKw() * supply.GetInletPort().GetMaximumFlowRate().Value);
            unit.Exhaust.SetTemperature(-supply.GetTemperature());
            // Outlet humidity ratios are rebuilt from each inlet plus its stream's heat rate, so
            // the source loses what the sink gains, scaled by the flow ratio.
            sink.GetOutletPort().SetHumidityRatio(sink.GetInletPort().GetHumidityRatio() + sink.GetHeatRate());
            DuctSegment source = unit.GetSourceStream();
            source.GetOutletPort().SetHumidityRatio(source.GetInletPort().GetHumidityRatio() + source.GetHeatRate());
            // Math.Min passes NaN through, for example when the supply heat rate and the humidity
            // rise are both 0. That is why the next check is needed. A heat rate of 2 against a
            // rise of 4 gives 50.
            unit.SetDutyCyclePercent(Math.Min(100.0 * Math.Abs(supply.GetHeatRate() / unit.GetHumidityRise()), 95.0));
            // When the duty cycle is not a number, it is set to 95.
            if (double.IsNaN(unit.GetDutyCyclePercent()))
            {
                unit.SetDutyCyclePercent(95.0);
            }
        }

        /// <summary>
        /// Derives outlet relative humidity and enthalpy from the humidity ratios, balances the
        /// enthalpy change between the streams, and then computes the energy figures.
        /// </summary>
        private void CalculateOutletStates()
        {
            DuctSegment source = unit.GetSourceStreamAlias();
            DuctSegment sink = unit.GetSinkStreamAlias();
            source.GetOutletPort().SetRelativeHumidity(100.0 * psychrometrics.GetRelHumFromHumRatio(source.GetOutletPort().GetTemperature(), source.GetOutletPort().GetHumidityRatioPerKg(), unit.GetWheelGeometry().GetCoolingLoad()));
            sink.GetOutletPort().SetRelativeHumidity(100.0 * psychrometrics.GetRelHumFromHumRatio(sink.GetOutletPort().GetTemperature(), sink.GetOutletPort().GetHumidityRatioPerKg(), unit.GetWheelGeometry().GetCoolingLoad()));
            sink.GetOutletPort().SetSpecificHeat(psychrometrics.GetMoistAirEnthalpy(sink.GetOutletPort().GetTemperature(), sink.GetOutletPort().GetHumidityRatioPerKg()) / 1000.0);
            // The humidity slot of a segment holds its enthalpy change in kJ/kg.
            sink.SetHumidity(sink.GetOutletPort().GetSpecificHeat() - sink.GetInletPort().GetSpecificHeat());
            switch (unit.Season)
            {
                case DorviRixSeason.WINTER:
                    source.SetHumidity(-sink.GetHumidity() * unit.GetFlowRatio());
                    break;
                case DorviRixSeason.SUMMER:
                    source.SetHumidity(-sink.GetHumidity() / unit.GetFlowRatio());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Season");
            }
            source.GetOutletPort().SetSpecificHeat(source.GetInletPort().GetSpecificHeat() + source.GetHumidity());
            // An over-saturated source outlet has its temperature recomputed from its enthalpy,
            // and its relative humidity is then recalculated at that temperature.
            if (source.GetOutletPort().GetRelativeHumidity() > 98.5)
            {
                source.GetOutletPort().SetTemperature(PolynomialEvaluator.EvaluatePolynomial(source.GetOutletPort().GetSpecificHeat(), temperatureCoefficients));
                source.GetOutletPort().SetRelativeHumidity(100.0 * psychrometrics.GetRelHumFromHumRatio(source.GetOutletPort().GetTemperature(), source.GetOutletPort().GetHumidityRatioPerKg(), unit.GetWheelGeometry().GetCoolingLoad()));
            }
            // Both outlets are limited after the enthalpy balance, so the balance above uses
            // unlimited humidity ratios.
            LimitSaturation(sink.GetOutletPort());
            LimitSaturation(source.GetOutletPort());
            DuctSegment supply = unit.Supply;
            // Supply temperature change as a percentage of the unit's temperature rise. A change
            // of 15 against a rise of 20 gives 75.
            unit.SetEfficiencyPercent(100.0 * Math.Abs(supply.GetOutletPort().GetTemperature() - supply.GetInletPort().GetTemperature()) / unit.GetTemperatureRise());
            supply.SetTotalEnergy(supply.GetInletPort().GetMaximumFlowRatePerSecond().Value * (supply.GetOutletPort().GetSpecificHeat() - supply.GetInletPort().GetSpecificHeat()));
            // A duty cycle of exactly 0 means no moisture moved, so the sensible part equals the
            // total. Otherwise it is the mass flow per second times 1.006 times the temperature
            // change.
            supply.SetEnthalpy(unit.GetDutyCyclePercent() == 0.0 ? supply.GetTotalEnergy() : supply.GetInletPort().GetMaximumFlowRatePerSecond().Value * 1.006 * (supply.GetOutletPort().GetTemperature() - supply.GetInletPort().GetTemperature()));
            DuctSegment exhaust = unit.Exhaust;
            // The exhaust total mirrors the supply total with the opposite sign. Its sensible
            // part, however, is computed from its own temperatures.
            exhaust.SetTotalEnergy(-supply.GetTotalEnergy());
            exhaust.SetEnthalpy(unit.GetDutyCyclePercent() == 0.0 ? exhaust.GetTotalEnergy() : exhaust.GetInletPort().GetMaximumFlowRatePerSecond().Value * 1.006 * (exhaust.GetOutletPort().GetTemperature() - exhaust.GetInletPort().GetTemperature()));
        }

        /// <summary>
        /// Caps the humidity ratio at 98.5% relative humidity, then recomputes relative humidity,
        /// enthalpy and dry air flow from the final humidity ratio.
        /// </summary>
        private void LimitSaturation(AirState state)
        {
            if (state.GetRelativeHumidity() > 98.5)
            {
                state.SetHumidityRatio(1000.0 * psychrometrics.GetHumRatioFromRelHum(state.GetTemperature(), 0.985, unit.GetWheelGeometry().GetCoolingLoad()));
            }
            state.SetRelativeHumidity(100.0 * psychrometrics.GetRelHumFromHumRatio(state.GetTemperature(), state.GetHumidityRatioPerKg(), unit.GetWheelGeometry().GetCoolingLoad()));
            state.SetSpecificHeat(psychrometrics.GetMoistAirEnthalpy(state.GetTemperature(), state.GetHumidityRatioPerKg()) / 1000.0);
            double latentHeat = psychrometrics.GetMoistAirDensity(state.GetTemperature(), state.GetHumidityRatioPerKg(), unit.GetWheelGeometry().GetCoolingLoad());
            // The dry air flow is recomputed with the outlet density, so the outlet actual airflow
            // can differ from the inlet one while the mass flow stays equal.
            state.SetDryAirFlow(state.GetMaximumFlowRate().Value / latentHeat);
        }

        private void UpdateThermalCapacity()
        {
            // Stored as thermal capacity and written out as EATR.
            unit.SetThermalCapacity(TyreRollingResistance.ComputeSorptionFactor(unit));
        }

        private void UpdateViscosity()
        {
            // A negative pressure differential takes a separate rolling-resistance path and skips
            // the leakage formula below.
            if (unit.PressureDifferentialInPa < 0.0)
            {
                unit.SetViscosity(TyreRollingResistance.ComputePressureFactor(unit));
                return;
            }
            AirState supplyInlet = unit.Supply.GetInletPort();
            double flowRate = supplyInlet.GetFlowRate().Value;
            // The wheel weight divided by 5 gives a multiplier of 0, 1 or 2. With no purge sector
            // the pressure leakage term is therefore 0.
            double leakageFactor = TyreRollingResistance.ComputeTableLoss(unit) * (unit.GetWheelWeight() / 5.0) / (supplyInlet.GetStandardFlowRate() / 0.5);
            // A differential of exactly 0 takes the −1 sign.
            double pressureLeakage = flowRate * leakageFactor * (unit.PressureDifferentialInPa > 0.0 ? 1 : -1);
            // At 200 Pa this gives 0.0001 × 200 + 0.0151 = 0.0351.
            double carryOverFactor = 0.0001 * Math.Abs(unit.PressureDifferentialInPa) + 0.0151;
            double carryOver = flowRate * carryOverFactor;
            double leakage = pressureLeakage + carryOver;
            // The flow rate cancels out, so the result is 1 + sign × leakageFactor +
            // carryOverFactor. For example, 0.02 at 200 Pa gives 1.0551. A flow rate of 0 gives
            // NaN.
            unit.SetViscosity(leakage / flowRate + 1.0);
        }

        private void UpdateNoiseLevel()
        {
            // Twice the supply flow value, used to size the capacity term below together with half
            // the wheel mass.
            double flowTerm = 2.0 * unit.Supply.GetFlow();
            double halfMass = unit.GetWheelMass() / 2.0;
            double capacity = unit.Supply.GetInletPort().GetFlowRatePerSecond().Value * flowTerm / 0.6 / 1000.0 + halfMass;
            double loss = 20.0 * unit.GetLossFraction();
            // A transfer-unit count built from the loss, the flow per second, the mass-to-flow
            // constant and 1.006, divided by the capacity.
            double transferUnits = loss * unit.Supply.GetInletPort().GetFlowRatePerSecond().Value * unit.GetWheelGeometry().GetTotalLoad() * 1.006 / capacity;
            // The result becomes finite only when transferUnits is non-zero, and it is rounded to
            // 1 decimal place.
            unit.SetNoiseLevel(Math.Round(unit.GetLossPercent() * (1.0 - 1.0 / transferUnits), 1));
        }

        /// <summary>
        /// Copies unit results into data. Inlet flow fields are overwritten with the recomputed
        /// values, so all three flow forms agree after the call.
        /// </summary>
        private void WriteResults(ref DorviRixResultData data)
        {
            DuctSegment supply = unit.Supply;
            DuctSegment exhaust = unit.Exhaust;

            data.S_Airflow = supply.GetInletPort().GetFlowRate().Value;
            double standardFlowRate = supply.GetInletPort().GetStandardFlowRate();
            // The face velocity fields both receive the standard flow rate.
            data.S_VelocityFaceStandardAirflow = standardFlowRate;
            data.S_VelocityFace = standardFlowRate;
            data.S_ActualAirflow = supply.GetInletPort().GetDryAirFlow().Value;
            data.S_VelocityFaceActualAirflow = supply.GetInletPort().GetStandardDryAirFlow();
            data.S_Massflow = supply.GetInletPort().GetMaximumFlowRate().Value;
            data.S_PressureDrop = supply.GetFlow();
            data.S_PressureDropActualAirflow = supply.GetPressure();
            data.S_TemperatureEfficiency = unit.GetClampedEfficiency();
            data.S_BE_WaterContent = supply.GetInletPort().GetHumidityRatio();
            data.S_BE_Enthalpy = supply.GetInletPort().GetSpecificHeat();
            data.S_HR_Total = supply.GetTotalEnergy();
            data.S_HR_Sensible = supply.GetEnthalpy();
            // The latent part is read from the segment's energy difference, next to the total and
            // sensible values set in CalculateOutletStates.
            data.S_HR_Latent = supply.EnergyDifference();
            data.S_HumidityEfficiency = unit.GetDutyCyclePercent();
            data.S_AE_ActualAirflow = supply.GetOutletPort().GetDryAirFlow().Value;
            data.S_AE_Massflow = supply.GetOutletPort().GetMaximumFlowRate().Value;
            data.S_AE_Temperature = supply.GetOutletPort().GetTemperature();
            data.S_AE_RelativeHumidity = supply.GetOutletPort().GetRelativeHumidity();
            data.S_AE_WaterContent = supply.GetOutletPort().GetHumidityRatio();
            data.S_AE_Enthalpy = supply.GetOutletPort().GetSpecificHeat();
            // The supply temperature slot set in CalculateMoistureBalance holds heat rate times
            // mass flow; that value is reported here as condensation.
            data.S_Condensation = supply.GetTemperature();

            data.E_Airflow = exhaust.GetInletPort().GetFlowRate().Value;
            standardFlowRate = exhaust.GetInletPort().GetStandardFlowRate();
            data.E_VelocityFaceStandardAirflow = standardFlowRate;
            data.E_VelocityFace = standardFlowRate;
            data.E_ActualAirflow = exhaust.GetInletPort().GetDryAirFlow().Value;
            data.E_VelocityFaceActualAirflow = exhaust.GetInletPort().GetStandardDryAirFlow();
            data.E_Massflow = exhaust.GetInletPort().GetMaximumFlowRate().Value;
            data.E_PressureDrop = exhaust.GetFlow();
            data.E_PressureDropActualAirflow = exhaust.GetPressure();
            data.E_TemperatureEfficiency = unit.GetClampedEfficiency();
            data.E_BE_WaterContent = exhaust.GetInletPort().GetHumidityRatio();
            data.E_BE_Enthalpy = exhaust.GetInletPort().GetSpecificHeat();
            data.E_HR_Total = exhaust.GetTotalEnergy();
            data.E_HR_Sensible = exhaust.GetEnthalpy();
            data.E_HR_Latent = exhaust.EnergyDifference();
            data.E_HumidityEfficiency = unit.GetDutyCyclePercent();
            data.E_AE_ActualAirflow = exhaust.GetOutletPort().GetDryAirFlow().Value;
            data.E_AE_Massflow = exhaust.GetOutletPort().GetMaximumFlowRate().Value;
            data.E_AE_Temperature = exhaust.GetOutletPort().GetTemperature();
            data.E_AE_RelativeHumidity = exhaust.GetOutletPort().GetRelativeHumidity();
            data.E_AE_WaterContent = exhaust.GetOutletPort().GetHumidityRatio();
            data.E_AE_Enthalpy = exhaust.GetOutletPort().GetSpecificHeat();
            data.E_Condensation = exhaust.GetTemperature();

            DuctSegment source = unit.GetSourceStream();
            DuctSegment sink = unit.GetSinkStream();
            // Outlet temperatures written above are replaced here. The supply gets the source or
            // sink outlet temperature depending on IsSupplyWarmer, and the exhaust gets the other.
            if (unit.IsSupplyWarmer())
            {
                data.S_AE_Temperature = source.GetOutletPort().GetTemperature();
                data.E_AE_Temperature = sink.GetOutletPort().GetTemperature();
            }
            else
            {
                data.S_AE_Temperature = sink.GetOutletPort().GetTemperature();
                data.E_AE_Temperature = source.GetOutletPort().GetTemperature();
            }

            // The three single-value results go to EATR, OACF and EnergyEfficiency.
            data.EATR = unit.GetThermalCapacity();
            data.OACF = unit.GetViscosity();
            data.EnergyEfficiency = unit.GetNoiseLevel();
        }
    }
}
