/*
 * Reads a ventilation unit's wheel settings and flows and turns them into loss, efficiency, force,
 * resistance and pressure values using stored coefficient tables. Each method picks a coefficient
 * set, either a RheWheel found by wheel type, surface type, wave height and width or a raw
 * coefficient field chosen by wheel weight and sign of the pressure differential. It then
 * evaluates a polynomial or a power law on a flow, pressure, humidity or load value. Two methods
 * write results back, to the unit's duct segments or to the unit itself; the rest only return a
 * value. All state lives in static fields that must be filled before any method runs, because
 * every one is cast to its concrete type when used.
 */
using System;
using System.Collections.Generic;
using AirSystem.Components;
using AirSystem.Psychrometrics;
using SOLDELIN.Enums;
using PolynomialMath;
using VentilationControl;
using WheelCollections;
using WheelModels;

namespace App.RollingResistance
{
    /// <summary>
    /// Holds only static members, so it is used through the type name and never needs an instance.
    /// </summary>
    internal abstract class TyreRollingResistance
    {
        internal static Dictionary<DorviRixWheelSurfaceType, double> SurfaceFactors;

        internal static Dictionary<DorviRixWheelSurfaceType, double> SurfaceOffsets;

        /// <summary>
        /// RheWheelCollection searched by UpdateHeatFlows; like the other table fields it is stored
        /// as object and cast at each use, so a wrong type fails only at call time.
        /// </summary>
        private static object heatFlowWheels;
        /// <summary>
        /// Indexed by the unit's season in UpdateTemperature; a season with no entry makes the
        /// dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<DorviRixSeason, RheWheelCollection> wheelsBySeason;
        private static object rollingForceWheels;
        private static object loadTermWheels;
        /// <summary>
        /// Searched by ComputeSlipResistance, whose input is first capped at slipResistanceBound.
        /// </summary>
        private static object slipResistanceWheels;
        private static double slipResistanceBound;
        /// <summary>
        /// Weight-0 coefficient arrays for ComputeSorptionFactor; the sez or sorption pair is
        /// chosen by surface type, and the result is the pressure polynomial times the flow
        /// polynomial.
        /// </summary>
        private static object sezPressureCoefficients0;
        private static object sezFlowCoefficients0;
        private static object sorptionPressureCoefficients0;
        private static object sorptionFlowCoefficients0;
        /// <summary>
        /// Weight-5 arrays; the Negative variants apply only when the pressure differential is
        /// below zero.
        /// </summary>
        private static object sezPressureCoefficients5Negative;
        private static object sezFlowCoefficients5Negative;
        private static object sezPressureCoefficients5;
        private static object sezFlowCoefficients5;
        private static object sorptionPressureCoefficients5Negative;
        private static object sorptionFlowCoefficients5Negative;
        private static object sorptionPressureCoefficients5;
        private static object sorptionFlowCoefficients5;
        /// <summary>
        /// Weight-10 arrays, split by sign in the same way as the weight-5 set.
        /// </summary>
        private static object sezPressureCoefficients10Negative;
        private static object sezFlowCoefficients10Negative;
        private static object sezPressureCoefficients10;
        private static object sezFlowCoefficients10;
        private static object sorptionPressureCoefficients10Negative;
        private static object sorptionFlowCoefficients10Negative;
        private static object sorptionPressureCoefficients10;
        private static object sorptionFlowCoefficients10;
        private static object tableLossWheels;
        /// <summary>
        /// Used only by ComputePressureFactor, which accepts negative differentials alone.
        /// </summary>
        private static object negativePressureCoefficients0;
        private static object negativePressureCoefficients5;
        private static object negativePressureCoefficients10;

        /// <summary>
        /// Each duct segment gets two writes. The first, through DuctSegment.SetFlow, uses the
        /// standard flow rate. The second goes through the SetPressure helper, which calls DuctSegment.SetPressure
        /// and uses the dry-air flow.
        /// </summary>
        public static void UpdateHeatFlows(object unit)
        {
            // One wheel is looked up and reused for all four writes below, so supply and exhaust
            // share the same coefficients.
            RheWheel wheel = (RheWheel)LookupTable(heatFlowWheels, ((VentilationUnit)unit).GetWheelType(), GetSurfaceType(unit), GetWaveHeight(unit), GetWheelWidth(unit));

            ((DuctSegment)GetSupply(unit)).SetFlow(ScaleByFlow(wheel, GetFlowRate(GetSupplyState(GetSupply(unit)))));
            SetPressure(GetSupply(unit), ScaleByFlow(wheel, ((AirState)GetSupplyState(GetSupply(unit))).GetStandardDryAirFlow()));

            ((DuctSegment)GetExhaust(unit)).SetFlow(ScaleByFlow(wheel, ((DuctSegment)GetExhaust(unit)).GetInletPort().GetStandardFlowRate()));
            // Equivalent to the ScaleByFlow path used for the supply, since ScaleByFlow just
            // forwards to ApplyWheelCoefficients.
            SetPressure(GetExhaust(unit), ApplyWheelCoefficients(wheel, GetExhaustRate(((VentilationUnit)unit).Exhaust.GetInletPort())));
        }

        /// <summary>
        /// Power law using the first two coefficients as factor and exponent: with [2, 0.5] and
        /// value 4 it returns 2 * 4^0.5 = 4. Math.Pow yields NaN for a negative value with a
        /// fractional exponent.
        /// </summary>
        private static double ApplyWheelCoefficients(object wheel, double value)
        {
            return ((double[])ToVector(wheel))[0] * Math.Pow(value, ((double[])ToVector(wheel))[1]);
        }

        public static void UpdateTemperature(object unit)
        {
            // The coefficient table depends on the season, unlike the other lookups here, which
            // use one fixed collection each.
            RheWheel wheel = (RheWheel)LookupTable(wheelsBySeason[GetSeason(unit)], ((VentilationUnit)unit).GetWheelType(), GetSurfaceType(unit), ((VentilationUnit)unit).WheelWaveHeight, GetWheelWidth(unit));

            // The flow is capped at 5 before evaluation, so a supply flow of 7 is evaluated as if
            // it were 5.
            double loss = PolynomialEvaluator.EvaluatePolynomial(Math.Min(GetFlowRate(GetSupplyState(((VentilationUnit)unit).Supply)), 5d), (double[])ToVector(wheel));
            ((VentilationUnit)unit).SetLossPercent(loss);

            // The slope and offset apply to GetTemperatureRise, which the static GetTemperatureRise helper
            // returns. For a rise of 20 the factor is 0.0579 * 20 - 1.1648 = -0.0068, and that is
            // then multiplied by the supply standard flow rate.
            double correction = (0.0579 * GetTemperatureRise(unit) - 1.1648) * ((AirState)GetSupplyState(GetSupply(unit))).GetStandardFlowRate();
            // Only WINTER skips the extra -3 step. Every other season passes through it before
            // the 1.5 step.
            if (GetSeason(unit) == DorviRixSeason.WINTER) {
                // WINTER keeps only the upper cap, so a correction of -4 stays -4 here.
                correction = Math.Min(correction, 1.5);
            } else {
                // Other seasons clamp to [-3, 1.5]: -4 becomes -3 and 2 becomes 1.5.
                correction = Math.Min(Math.Max(correction, -3d), 1.5);
            }

            ((VentilationUnit)unit).SetEfficiencyPercent((loss + correction) / ((1d + GetFlowRatio(unit)) / 2d));
        }

        /// <summary>
        /// Evaluates the rolling-force polynomial at the supply inlet's standard flow rate.
        /// </summary>
        public static double ComputeRollingForce(object unit)
        {
            RheWheel wheel = (RheWheel)LookupTable(rollingForceWheels, GetWheelType(unit), ((VentilationUnit)unit).WheelSurfaceType, ((VentilationUnit)unit).WheelWaveHeight, ((VentilationUnit)unit).WheelWidth);

            return PolynomialEvaluator.EvaluatePolynomial(((DuctSegment)GetSupply(unit)).GetInletPort().GetStandardFlowRate(), (double[])ToVector(wheel));
        }

        /// <summary>
        /// The caller supplies the polynomial argument; the wheel only supplies coefficients, read
        /// via GetDiameters just as ToVector does.
        /// </summary>
        public static double ComputeLoadTerm(object unit, double value)
        {
            RheWheel wheel = (RheWheel)LookupTable(loadTermWheels, GetWheelType(unit), GetSurfaceType(unit), GetWaveHeight(unit), GetWheelWidth(unit));

            return PolynomialEvaluator.EvaluatePolynomial(value, wheel.GetDiameters());
        }

        /// <summary>
        /// Calls FindMatch directly rather than through LookupTable, with the same effect.
        /// </summary>
        public static double ComputeSlipResistance(object unit)
        {
            RheWheel wheel = ((RheWheelCollection)slipResistanceWheels).FindMatch(GetWheelType(unit), GetSurfaceType(unit), GetWaveHeight(unit), ((VentilationUnit)unit).WheelWidth);

            // The humidity difference, which GetHumidityDifference returns, is capped at slipResistanceBound
            // before the polynomial is applied.
            return PolynomialEvaluator.EvaluatePolynomial(Math.Min(GetHumidityDifference(unit), slipResistanceBound), (double[])ToVector(wheel));
        }

        /// <summary>
        /// Every branch evaluates the flow polynomial at the same value, the supply inlet's
        /// standard flow rate, whichever helper chain reaches it. Weight is compared exactly
        /// against 0, 5 and 10, so a weight such as 7.5 falls through and returns 0.
        /// </summary>
        public static double ComputeSorptionFactor(object unit)
        {
            double load = GetWheelWeight(unit);
            // At weight 0 the pressure differential is capped at 0 for both signs, so no
            // negative-pressure tables exist for this weight.
            if (load == 0d) {
                if (((VentilationUnit)unit).WheelSurfaceType == DorviRixWheelSurfaceType.SORPTION) {
                    // A differential of 20 is evaluated as 0, so only the constant term applies.
                    // Unlike the weight-5 and weight-10 paths, this product is not kept at 0 or
                    // above.
                    return PolynomialEvaluator.EvaluatePolynomial(Math.Min(((VentilationUnit)unit).PressureDifferentialInPa, 0d), (double[])sorptionPressureCoefficients0) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(GetSupplyState(GetSupply(unit))), (double[])sorptionFlowCoefficients0);
                }
                return PolynomialEvaluator.EvaluatePolynomial(Math.Min(((VentilationUnit)unit).PressureDifferentialInPa, 0d), (double[])sezPressureCoefficients0) * PolynomialEvaluator.EvaluatePolynomial(((DuctSegment)GetSupply(unit)).GetInletPort().GetStandardFlowRate(), (double[])sezFlowCoefficients0);
            }
            if (load == 5d) {
                // For negative differentials at weights 5 and 10 the product is returned directly.
                // For zero or positive differentials it is kept at 0 or above.
                if (GetPressureDifferential(unit) < 0d) {
                    if (GetSurfaceType(unit) == DorviRixWheelSurfaceType.SORPTION) {
                        return PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sorptionPressureCoefficients5Negative) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(((DuctSegment)GetSupply(unit)).GetInletPort()), (double[])sorptionFlowCoefficients5Negative);
                    }
                    return PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sezPressureCoefficients5Negative) * PolynomialEvaluator.EvaluatePolynomial(((AirState)GetSupplyState(GetSupply(unit))).GetStandardFlowRate(), (double[])sezFlowCoefficients5Negative);
                }
                if (GetSurfaceType(unit) == DorviRixWheelSurfaceType.SORPTION) {
                    return Math.Max(PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sorptionPressureCoefficients5) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(GetSupplyState(GetSupply(unit))), (double[])sorptionFlowCoefficients5), 0d);
                }
                return Math.Max(PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sezPressureCoefficients5) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(GetSupplyState(GetSupply(unit))), (double[])sezFlowCoefficients5), 0d);
            }
            if (load == 10d) {
                if (GetPressureDifferential(unit) < 0d) {
                    if (((VentilationUnit)unit).WheelSurfaceType == DorviRixWheelSurfaceType.SORPTION) {
                        return PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sorptionPressureCoefficients10Negative) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(GetSupplyState(GetSupply(unit))), (double[])sorptionFlowCoefficients10Negative);
                    }
                    return PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sezPressureCoefficients10Negative) * PolynomialEvaluator.EvaluatePolynomial(((AirState)GetSupplyState(((VentilationUnit)unit).Supply)).GetStandardFlowRate(), (double[])sezFlowCoefficients10Negative);
                }
                if (GetSurfaceType(unit) == DorviRixWheelSurfaceType.SORPTION) {
                    return Math.Max(PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sorptionPressureCoefficients10) * PolynomialEvaluator.EvaluatePolynomial(((AirState)GetSupplyState(GetSupply(unit))).GetStandardFlowRate(), (double[])sorptionFlowCoefficients10), 0d);
                }
                return Math.Max(PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])sezPressureCoefficients10) * PolynomialEvaluator.EvaluatePolynomial(GetFlowRate(GetSupplyState(GetSupply(unit))), (double[])sezFlowCoefficients10), 0d);
            }
            // Weights other than 0, 5 and 10 produce 0 rather than an exception, unlike
            // ComputePressureFactor.
            return 0d;
        }

        /// <summary>
        /// Uses the absolute differential, so -30 Pa and 30 Pa give the same loss.
        /// </summary>
        public static double ComputeTableLoss(object unit)
        {
            RheWheel wheel = ((RheWheelCollection)tableLossWheels).FindMatch(GetWheelType(unit), GetSurfaceType(unit), GetWaveHeight(unit), GetWheelWidth(unit));

            return PolynomialEvaluator.EvaluatePolynomial(Math.Abs(GetPressureDifferential(unit)), (double[])ToVector(wheel));
        }

        /// <summary>
        /// Requires a strictly negative differential; zero or positive throws before the weight is
        /// read.
        /// </summary>
        public static double ComputePressureFactor(object unit)
        {
            if (((VentilationUnit)unit).PressureDifferentialInPa >= 0d) {
                throw new ArgumentOutOfRangeException("PressureDifferentialInPa");
            }
            double load = GetWheelWeight(unit);
            if (load == 0d) {
                return PolynomialEvaluator.EvaluatePolynomial(((VentilationUnit)unit).PressureDifferentialInPa, (double[])negativePressureCoefficients0);
            }
            if (load == 5d) {
                return PolynomialEvaluator.EvaluatePolynomial(((VentilationUnit)unit).PressureDifferentialInPa, (double[])negativePressureCoefficients5);
            }
            if (load == 10d) {
                return PolynomialEvaluator.EvaluatePolynomial(GetPressureDifferential(unit), (double[])negativePressureCoefficients10);
            }
            // A weight other than 0, 5 or 10 throws the same exception type and parameter name as
            // a non-negative differential.
            throw new ArgumentOutOfRangeException("PressureDifferentialInPa");
        }

        /// <summary>
        /// These accessors take object and cast it, so passing anything other than the expected
        /// VentilationUnit, DuctSegment, AirState or RheWheel raises InvalidCastException.
        /// </summary>
        internal static DorviRixWheelSurfaceType GetSurfaceType(object unit) { return ((VentilationUnit)unit).WheelSurfaceType; }
        internal static DorviRixWheelWaveHeight GetWaveHeight(object unit) { return ((VentilationUnit)unit).WheelWaveHeight; }
        internal static DorviRixWheelWidth GetWheelWidth(object unit) { return ((VentilationUnit)unit).WheelWidth; }
        /// <summary>
        /// Delegates to FindMatch with the four wheel keys; what it returns when nothing matches is
        /// decided by RheWheelCollection.
        /// </summary>
        internal static object LookupTable(object collection, DorviRixWheelType wheelType, DorviRixWheelSurfaceType surfaceType, DorviRixWheelWaveHeight waveHeight, DorviRixWheelWidth width) { return ((RheWheelCollection)collection).FindMatch(wheelType, surfaceType, waveHeight, width); }
        internal static object GetSupply(object unit) { return ((VentilationUnit)unit).Supply; }
        internal static object GetSupplyState(object segment) { return ((DuctSegment)segment).GetInletPort(); }
        /// <summary>
        /// Returns the standard flow rate; GetExhaustRate below returns the standard dry-air flow
        /// instead.
        /// </summary>
        internal static double GetFlowRate(object state) { return ((AirState)state).GetStandardFlowRate(); }
        /// <summary>
        /// Only forwards to ApplyWheelCoefficients, so a flow passed here is raised to the wheel's
        /// second coefficient.
        /// </summary>
        internal static double ScaleByFlow(object wheel, double value) { return ApplyWheelCoefficients(wheel, value); }
        internal static void SetPressure(object segment, double value) { ((DuctSegment)segment).SetPressure(value); }
        internal static object GetExhaust(object unit) { return ((VentilationUnit)unit).Exhaust; }
        internal static double GetExhaustRate(object state) { return ((AirState)state).GetStandardDryAirFlow(); }
        /// <summary>
        /// The GetDiameters array serves as the coefficient array for every table-based polynomial
        /// and power law in this class.
        /// </summary>
        internal static object ToVector(object wheel) { return ((RheWheel)wheel).GetDiameters(); }
        internal static DorviRixSeason GetSeason(object unit) { return ((VentilationUnit)unit).Season; }
        /// <summary>
        /// Feeds the linear correction in UpdateTemperature, 0.0579 times this rise minus 1.1648.
        /// </summary>
        internal static double GetTemperatureRise(object unit) { return ((VentilationUnit)unit).GetTemperatureRise(); }
        /// <summary>
        /// Used as (1 + ratio) / 2 to divide the efficiency; a ratio of 1 leaves it unchanged and
        /// 0.6 divides by 0.8.
        /// </summary>
        internal static double GetFlowRatio(object unit) { return ((VentilationUnit)unit).GetFlowRatio(); }
        internal static DorviRixWheelType GetWheelType(object unit) { return ((VentilationUnit)unit).GetWheelType(); }
        internal static double GetHumidityDifference(object unit) { return ((VentilationUnit)unit).GetHumidityDifference(); }
        /// <summary>
        /// The value ComputeSorptionFactor and ComputePressureFactor compare exactly against 0, 5
        /// and 10.
        /// </summary>
        internal static double GetWheelWeight(object unit) { return ((VentilationUnit)unit).GetWheelWeight(); }
        /// <summary>
        /// Reads the same property that some methods access directly on the cast unit.
        /// </summary>
        internal static double GetPressureDifferential(object unit) { return ((VentilationUnit)unit).PressureDifferentialInPa; }
    }
}
