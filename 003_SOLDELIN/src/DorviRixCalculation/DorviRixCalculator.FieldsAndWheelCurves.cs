/*
 * Computes wheel-dependent values on a DorviRixResultData that is passed by ref and filled step by
 * step. Each curve helper resolves a WheelProfile from the static correctionFactory registry,
 * keyed by the input wheel's surface type and wave height. It then evaluates the curve that fits
 * the standard, the season or the airflow kind. FinalizeResult runs RheResultCalculator before
 * deriving the efficiency class. A single DorviRixLicenseProvider is created lazily and shared by
 * both accessors that return it.
 */
using System;
using EnergyModels;

namespace DorviRixCalculation
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using FENLANIX.Component.PhysicalQuantities;
    using FENLANIX.Component.PhysicalQuantities.Abstract;
    using SOLDELIN.Abstracts;
    using SOLDELIN.Abstracts.Test;
    using SOLDELIN.Entities;
    using SOLDELIN.Entities.Internal;
    using SOLDELIN.Entities.Public;
    using SOLDELIN.Entities.Public.Input;
    using SOLDELIN.Enums;
    using SOLDELIN.Help.License;
    using WheelProfileCollections;
    using WheelProfiles;

    [Guid("CD8FA171-1E31-4983-8B84-AF0E2F2D1116")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDorviRixCalculator))]
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        internal static readonly Dictionary<string, EldaRiaElectricalComponentSpecifications> SpecificationsByName;
        /// <summary>
        /// Cast to WheelProfileRegistry or passed to ResolveWheelParameters by every curve helper
        /// here, so it must be populated before any of them runs.
        /// </summary>
        private static object correctionFactory;
        /// <summary>
        /// Read as a double[] of at least three coefficients, with index 0 being the highest-order
        /// term.
        /// </summary>
        private static readonly object polynomialCoefficients;
        private static object cachedInstance;
        private readonly IPhysicalQuantitiesProvider physicalQuantitiesProvider;
        /// <summary>
        /// Typed as object and cast on each read; it holds the one DorviRixLicenseProvider instance
        /// once either accessor has created it.
        /// </summary>
        private object licenseProvider;
        private BarometricPressureUpdated barometricPressureUpdatedHandler;
        private CalculationCompleted calculationCompletedHandler;
        private ExceptionCatched exceptionCaughtHandler;
        private MessageSent messageSentHandler;
        internal static readonly object FallbackSpecifications;
        internal static readonly object DefaultSpecifications;
        private double barometricPressure;
        private EnergyValues licenseHandle;

        private void FinalizeResult(ref DorviRixResultData result)
        {
            new RheCalculation.RheResultCalculator().Calculate(ref result);
            // This runs after RheResultCalculator.Calculate, so the efficiency class is taken from
            // the completed result.
            SetEnergyEfficiencyClass(result, GetEnergyEfficiencyClass(GetEnergyEfficiency(result)));
        }

        private void CalculatePressureDrops(ref DorviRixResultData result)
        {
            // The profile is picked only by surface type and wave height, so supply and exhaust
            // sides share the same curves.
            WheelProfile profile = ((WheelProfileRegistry) correctionFactory).GetProfileBySurfaceAndHeight(((IEldaRiaInputWheelConfiguration) GetWheel(GetInputConfiguration(result))).WheelSurfaceType, GetWheelWaveHeight(((IEldaRiaInputConfiguration) GetInputConfiguration(result)).Wheel));
            // Standard-airflow face velocities use curve six, while actual-airflow velocities go
            // through EvaluateCurve; the S_ pair is written first, then the E_ pair.
            SetPressureDrop(result, profile.EvaluateCurveSix(GetFaceStandardAirflow(result)));
            result.S_PressureDropActualAirflow = EvaluateCurve(profile, result.S_VelocityFaceActualAirflow);
            SetEffectivePressureDrop(result, profile.EvaluateCurveSix(result.E_VelocityFaceStandardAirflow));
            result.E_PressureDropActualAirflow = EvaluateCurve(profile, GetEffectiveFaceAirflow(result));
        }

        private double EvaluateTemperatureEfficiencyCurve(ref DorviRixResultData result, double value)
        {
            WheelProfile profile = (WheelProfile) ResolveWheelParameters(correctionFactory, ((IEldaRiaInputConfiguration) GetInputConfiguration(result)).Wheel.WheelSurfaceType, ((IEldaRiaInputWheelConfiguration) GetWheel(result.InputConfiguration)).WheelWaveHeight);
            // The EN 308 check comes before the season check, so under that standard curve five is
            // used in both summer and winter.
            if (IsEn308Standard(result))
            {
                return profile.EvaluateCurveFive(value);
            }
            if (GetSeason(result) == DorviRixSeason.SUMMER)
            {
                return profile.EvaluateCurveOne(value);
            }
            return EvaluateSecondaryCurve(profile, value);
        }

        private double EvaluateHumidityEfficiencyCurve(ref DorviRixResultData result, double value)
        {
            WheelProfile profile = (WheelProfile) ResolveWheelParameters(correctionFactory, GetWheelSurfaceType(((IEldaRiaInputConfiguration) GetInputConfiguration(result)).Wheel), GetWheelWaveHeight(GetWheel(GetInputConfiguration(result))));
            // Unlike the temperature curve, there is no EN 308 branch here; only the season
            // chooses the curve.
            if (result.Season == DorviRixSeason.SUMMER)
            {
                return InvokeAirflowCalculation(profile, value);
            }
            return InvokeSecondaryCalculation(profile, value);
        }

        private void UpdateSupplyHumidityEfficiency(ref DorviRixResultData result)
        {
            // The curve value is divided by the mean of 1 and the supply/E_ massflow ratio. For
            // example, supply 1.2 and E_ 1.0 give a divisor of 1.1, so a curve value of 66 becomes
            // 60. Equal massflows leave the value unchanged.
            WriteSupplyHumidityEfficiency(result, this.EvaluateHumidityEfficiencyCurve(ref result, result.S_VelocityFace) / ((1.0 + (ReadSupplyMassflow(result) / result.E_Massflow)) / 2.0));
            // The stored value is then capped at 95; lower values pass through.
            WriteSupplyHumidityEfficiency(result, Math.Min(ReadSupplyHumidityEfficiency(result), 95.0));
        }

        private double EvaluatePolynomial(double value)
        {
            double[] coefficients = (double[]) polynomialCoefficients;
            // Horner form of c0·v² + c1·v + c2, rounded to two decimals with Math.Round's default
            // to-even midpoint rule. With coefficients [1, 2, 3] and v = 2, this gives 3 + 2·(2 +
            // 2·1) = 11.
            return Math.Round(coefficients[2] + (value * (coefficients[1] + (value * coefficients[0]))), 2);
        }

        public IDorviRixLicenceProviderUnitTests LicenseProviderUnitTests
        {
            get
            {
                // Creating the provider here or in GetLicenseProvider stores it in the same field,
                // so both return one instance.
                if (this.licenseProvider == null)
                {
                    this.licenseProvider = new DorviRixLicenseProvider(this.PhysicalQuantitiesProvider);
                }
                return (IDorviRixLicenceProviderUnitTests) this.licenseProvider;
            }
        }

        private DorviRixLicenseProvider GetLicenseProvider()
        {
            if (this.licenseProvider == null)
            {
                this.licenseProvider = new DorviRixLicenseProvider(this.PhysicalQuantitiesProvider);
            }
            return (DorviRixLicenseProvider) this.licenseProvider;
        }

        private double CalculateAirflowCoefficient(double value)
        {
            // For value 1000 and a hub term of 0.2, the result is 0.3611·(1 − 0.04) ≈ 0.3467. The
            // result turns negative if the hub term exceeds value/1000.
            return (0.3611 * (Math.Pow(value / 1000.0, 2.0) - Math.Pow(ReadHubDiameter(value), 2.0)));
        }

        public DorviRixComponents GetComponents(DorviRixInputData inputData = null)
        {
            // Passes a null inputData straight through, with the flag fixed to false.
            return this.CreateComponents(inputData, false);
        }
    }
}
