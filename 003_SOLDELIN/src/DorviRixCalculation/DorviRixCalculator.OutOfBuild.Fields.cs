#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using AirflowCalculations;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Help.License;
using RheCalculation;

#endregion

namespace DorviRixCalculation
{
    #region DORVIRIX public interfaces

    /// <summary>
    /// <para>
    /// Calculator of results of calculation common to all energy consuming sources.
    /// </para>
    /// </summary>
    [Guid("CD8FA171-1E31-4983-8B84-AF0E2F2D1116")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDorviRixCalculator))]
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        #region DORVIRIX.Calculator private fields
        private BarometricPressureUpdated barometricPressureUpdated;
        private CalculationCompleted calculationCompleted;
        private ExceptionCatched exceptionCatched;
        private MessageSent messageSent;

        private double barometricPressure;
        private object licenseProvider;
        private readonly object airPropertyProvider;

        internal static readonly Dictionary<string, EldaRiaElectricalComponentSpecifications> SpecificationsByCode;
        internal static readonly object HighPowerSpecifications;
        internal static readonly object LowVoltageSpecifications;
        private readonly IPhysicalQuantitiesProvider physicalQuantitiesProvider;
        #endregion

        #region DORVIRIX.Calculator public properties
        /// <summary>
        /// <para>Gets the license provider, creating it on first access.</para>
        /// </summary>
        public IDorviRixLicenceProviderUnitTests LicenseProviderUnitTests
        {
            get
            {
                // Lazy creation is not synchronized, so concurrent first access from two threads
                // can build two providers and keep whichever is assigned last.
                if (licenseProvider == null)
                {
                    licenseProvider = new DorviRixLicenseProvider(PhysicalQuantitiesProvider);
                }
                // Cast assumes licenseProvider only ever holds a DorviRixLicenseProvider; any
                // other object assigned to the field makes this throw InvalidCastException.
                return (IDorviRixLicenceProviderUnitTests)licenseProvider;
            }
        }
        /// <summary>
        /// Shares the same lazily created instance as LicenseProviderUnitTests, so tests and the
        /// calculator observe one provider.
        /// </summary>
        private DorviRixLicenseProvider GetOrCreateLicenseProvider()
        {
            if (licenseProvider == null)
            {
                licenseProvider = new DorviRixLicenseProvider(PhysicalQuantitiesProvider);
            }
            return (DorviRixLicenseProvider)licenseProvider;
        }
        #endregion
        #region DORVIRIX.Calculator private methods

        /// <summary>
        /// The result data is calculated in place by reference first, so the efficiency class is
        /// derived from the freshly computed EnergyEfficiency rather than a stale value.
        /// </summary>
        private void ApplyEnergyEfficiency(ref DorviRixResultData resultData)
        {
            new RheResultCalculator().Calculate(ref resultData);
            SetEnergyEfficiencyClass(resultData, ClassifyEnergyEfficiency(resultData.EnergyEfficiency));
        }

        /// <summary>
        /// Input is scaled by 1000 before evaluation, while the hub-diameter term receives the
        /// unscaled value, so both terms use the same exponent 2 and mode but different arguments.
        /// </summary>
        private double CalculateRadiantDifference(double b)
        {
            return
                0.3611
                *
                (InstanceHolder109.Evaluate(b / 1000d, 2d, InstanceHolder109.Primary)
                - InstanceHolder109.Evaluate(AirflowCalculator.GetHubDiameter(b), 2d, InstanceHolder109.Primary));
        }

        #endregion
        #region DORVIRIX IDorviRixCalculator methods and properties
        /// <summary>
        /// <para>Returns an instance of <see cref="DorviRixComponents" />.</para>
        /// </summary>
        /// <param name="inputData">Input data; may be null.</param>
        /// <returns>Collection of energy-consuming components</returns>
        public DorviRixComponents GetComponents(DorviRixInputData inputData = null)
        {
            // Passes false for the second flag; a null inputData is forwarded unchanged to
            // BuildComponents.
            return BuildComponents(inputData, false);
        }
        #endregion
    }

    #endregion
}
