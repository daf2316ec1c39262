/*
 * Holds the outcome of a counterflow heat exchanger calculation. On top of the inherited input
 * data it carries site conditions, the selected model, licence, price and bypass setup, the air
 * state at each side's inlet and outlet, and per-side performance figures. Nearly every member is
 * a plain auto-property filled in by a caller. The two exceptions are IncludeDampers and
 * IncludeBypass, which are computed on each read from ResultBypassConfiguration, so they follow
 * whatever object is currently assigned there. Clone gives a shallow copy, so reference-typed
 * members stay shared between the source and the copy.
 */
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities.Attributes;
using NORLELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using System;
using System.Runtime.InteropServices;

namespace NORLELIN.Entities
{
    /// <summary>
    /// The fixed Guid keeps the class identity stable for COM clients. ClassInterfaceType.None
    /// generates no class interface, so COM callers reach this type only through the interfaces it
    /// implements, such as ICounterflowMResultData.
    /// </summary>
    [ComVisible(true)]
    [Guid("38997B77-2A60-4F2B-8183-6DEB070AFBD3")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class NordeVexMResultData : NordeVexMInputData, ICounterflowMResultData, ICloneable
    {


        #region Public CarrierResultData Input
        /// <summary>
        /// This region holds site, selection and commercial data rather than air states. Each
        /// PhysicalQuantity property carries a PhysicalQuantityType attribute naming its kind of
        /// quantity, and several different meanings share one kind; barometric pressure and the
        /// pressure drops are both PRESSURE.
        /// </summary>
        [LocalizedDisplayName("Barometric pressure")]
        [PhysicalQuantity(PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity BarometricPressure { get; set; }

        [LocalizedDisplayName("Height above sea level")]
        [PhysicalQuantity(PhysicalQuantityType.ALTITUDE)]
        public PhysicalQuantity HeightAboveSeaLevel { get; set; }

        /// <summary>
        /// This is a plain string with no quantity attribute, and it stays null until a caller sets
        /// it.
        /// </summary>
        [LocalizedDisplayName("Description code")]
        public String DescriptionCode { get; set; }

        [LocalizedDisplayName("Total weight")]
        [PhysicalQuantity(PhysicalQuantityType.WEIGHT)]
        public PhysicalQuantity TotalWeight { get; set; }

        /// <summary>
        /// Unless it is assigned, this holds the enum's zero value. Nothing in this class keeps it
        /// consistent with EnergyEfficiency below, since both are set independently.
        /// </summary>
        [LocalizedDisplayName("Energy Efficiency Class")]        
        public EnergyEfficiencyClass EnergyEfficiencyClass { get; set; }

        [LocalizedDisplayName("Energy Efficiency")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity EnergyEfficiency { get; set; }

        [LocalizedDisplayName("Plates distance")]
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public PhysicalQuantity PlatesDistanceValue { get; set; }

        /// <summary>
        /// This is computed on every read and cannot be set. It returns false when either the
        /// bypass configuration or its damper configuration is missing; otherwise it returns true
        /// for any shaft position except NONE. For example, a damper configuration with shaft
        /// position NONE yields false. The bypass Type is not consulted, so this can be true while
        /// IncludeBypass is false.
        /// </summary>
        [LocalizedDisplayName("Include dampers")]
        public Boolean IncludeDampers
        {
            get
            {
                // The outer object is tested before the inner one. The || short-circuits, so the
                // damper configuration is never dereferenced on a null bypass configuration.
                if (ResultBypassConfiguration == null || ResultBypassConfiguration.ResultDamperConfiguration == null) return false;

                // Equals on the enum compares by value, so this is true for every
                // DamperShaftPosition other than NONE.
                return !ResultBypassConfiguration.ResultDamperConfiguration.DamperShaftPosition.Equals(DamperShaftPosition.NONE);
            }
        }

        /// <summary>
        /// This is computed on every read. It is false when no bypass configuration is assigned, or
        /// when its Type is WITHOUT; any other BypassType makes it true.
        /// </summary>
        [LocalizedDisplayName("Include bypass")]
        public Boolean IncludeBypass
        {
            get
            {
                if (ResultBypassConfiguration == null) return false;

                return !ResultBypassConfiguration.Type.Equals(BypassType.WITHOUT);
            }
        }

        [LocalizedDisplayName("Is posibility of freezing")]
        public Boolean IsPosibilityOfFreezing { get; set; }

        /// <summary>
        /// License, Model, HeatExchangerDimensions and PriceInfo are interface-typed references.
        /// Clone copies the references, not the objects behind them, so a cloned result shares
        /// these instances with its source.
        /// </summary>
        [LocalizedDisplayName("License")]
        public ICounterflowLicenseInfo License { get; set; }

        [LocalizedDisplayName("Heat exchanger model")]
        public ICounterflowModel Model { get; set; }

        [LocalizedDisplayName("Exchanger dimensions")]
        public ICounterflowExchangerDimensions HeatExchangerDimensions { get; set; }

        /// <summary>
        /// This is the single source for both IncludeDampers and IncludeBypass. Assigning null here
        /// makes both report false, and replacing it changes both at once.
        /// </summary>
        [LocalizedDisplayName("Bypass configuration")]
        public ICounterflowResultBypassConfiguration ResultBypassConfiguration { get; set; }
        
       
        /// <summary>
        /// The display label says total price, while the value is the whole ICounterflowPriceInfo
        /// object rather than a single number.
        /// </summary>
        [LocalizedDisplayName("Total price")]
        public ICounterflowPriceInfo PriceInfo { get; set; }
        
        #endregion

        #region Public Result Input Supply
        /// <summary>
        /// IS_ marks the supply stream at the exchanger inlet. Standard and actual airflow are
        /// stored side by side, and this class does not derive one from the other or from the
        /// massflow.
        /// </summary>
        [LocalizedDisplayName("Inlet supply standart airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity IS_StandardAirflow { get; set; }

        [LocalizedDisplayName("Inlet supply actual airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity IS_ActualAirflow { get; set; }

        [LocalizedDisplayName("Inlet supply massflow")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity IS_Massflow { get; set; }

        [LocalizedDisplayName("Inlet supply temperature before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity IS_TemperatureBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet supply water content before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity IS_WaterContentBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet supply relative humidity before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity IS_RelativeHumidityBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet supply enthalpy before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity IS_EnthalpyBeforeHeatExchange { get; set; }
        #endregion

        #region Public Result Output Supply

        /// <summary>
        /// OS_ marks the supply stream at the outlet. Unlike the inlet group, it has no standard
        /// airflow member.
        /// </summary>
        [LocalizedDisplayName("Outlet supply actual airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity OS_ActualAirflow { get; set; }

        [LocalizedDisplayName("Outlet supply massflow")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity OS_Massflow { get; set; }

        [LocalizedDisplayName("Outlet supply temperature after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity OS_TemperatureAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet supply water content after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity OS_WaterContentAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet supply relative humidity after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity OS_RelativeHumidityAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet supply enthalpy after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity OS_EnthalpyAfterHeatExchange { get; set; }
        #endregion

        #region Public Result Input Exhaust
        /// <summary>
        /// IE_ marks the exhaust stream at the inlet. It mirrors the inlet supply group member for
        /// member, including the standard airflow.
        /// </summary>
        [LocalizedDisplayName("Inlet exhaust standart airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity IE_StandardAirflow { get; set; }

        [LocalizedDisplayName("Inlet exhaust actual airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity IE_ActualAirflow { get; set; }

        [LocalizedDisplayName("Inlet exhaust massflow")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity IE_Massflow { get; set; }

        [LocalizedDisplayName("Inlet exhaust temperature before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity IE_TemperatureBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet exhaust water content before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity IE_WaterContentBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet exhaust relative humidity before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity IE_RelativeHumidityBeforeHeatExchange { get; set; }

        [LocalizedDisplayName("Inlet exhaust enthalpy before heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity IE_EnthalpyBeforeHeatExchange { get; set; }
        #endregion

        #region Public Result Output Exhaust

        /// <summary>
        /// OE_ marks the exhaust stream at the outlet. It mirrors the outlet supply group, again
        /// without a standard airflow.
        /// </summary>
        [LocalizedDisplayName("Outlet exhaust actual airflow")]
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity OE_ActualAirflow { get; set; }

        [LocalizedDisplayName("Outlet exhaust massflow")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity OE_Massflow { get; set; }

        [LocalizedDisplayName("Outlet exhaust temperature after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity OE_TemperatureAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet exhaust water content after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity OE_WaterContentAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet exhaust relative humidity after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity OE_RelativeHumidityAfterHeatExchange { get; set; }

        [LocalizedDisplayName("Outlet exhaust enthalpy after heat exchange")]
        [PhysicalQuantity(PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity OE_EnthalpyAfterHeatExchange { get; set; }
        #endregion

        #region Public Result Supply
        /// <summary>
        /// DS_ holds supply-side performance figures. Efficiency and heat recovery come in dry and
        /// wet pairs. Condensation is typed as MASSFLOW, which makes it a rate rather than a
        /// quantity.
        /// </summary>
        [LocalizedDisplayName("Supply velocity face")]
        [PhysicalQuantity(PhysicalQuantityType.SPEED)]
        public PhysicalQuantity DS_VelocityFace { get; set; }

        [LocalizedDisplayName("Supply pressure drop")]
        [PhysicalQuantity(PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity DS_PressureDrop { get; set; }

        [LocalizedDisplayName("Supply exchange efficiency, dry")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity DS_ExchangeEfficiencyDry { get; set; }

        [LocalizedDisplayName("Supply exchange efficiency, wet")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity DS_ExchangeEfficiencyWet { get; set; }

        [LocalizedDisplayName("Supply heat recovery, dry")]
        [PhysicalQuantity(PhysicalQuantityType.POWER)]
        public PhysicalQuantity DS_HeatRecoveryDry { get; set; }

        [LocalizedDisplayName("Supply heat recovery, wet")]
        [PhysicalQuantity(PhysicalQuantityType.POWER)]
        public PhysicalQuantity DS_HeatRecoveryWet { get; set; }

        [LocalizedDisplayName("Supply condensation")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity DS_Condensation { get; set; }

        #endregion

        #region Public Result Exhaust
        /// <summary>
        /// DE_ holds the exhaust-side counterparts of the DS_ figures, with the same dry and wet
        /// pairing and the same quantity types.
        /// </summary>
        [LocalizedDisplayName("Exhaust velocity face")]
        [PhysicalQuantity(PhysicalQuantityType.SPEED)]
        public PhysicalQuantity DE_VelocityFace { get; set; }

        [LocalizedDisplayName("Exhaust pressure drop")]
        [PhysicalQuantity(PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity DE_PressureDrop { get; set; }

        [LocalizedDisplayName("Exhaust exchange efficiency, dry")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity DE_ExchangeEfficiencyDry { get; set; }

        [LocalizedDisplayName("Exhaust exchange efficiency, wet")]
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity DE_ExchangeEfficiencyWet { get; set; }

        [LocalizedDisplayName("Exhaust heat recovery, dry")]
        [PhysicalQuantity(PhysicalQuantityType.POWER)]
        public PhysicalQuantity DE_HeatRecoveryDry { get; set; }

        [LocalizedDisplayName("Exhaust heat recovery, wet")]
        [PhysicalQuantity(PhysicalQuantityType.POWER)]
        public PhysicalQuantity DE_HeatRecoveryWet { get; set; }

        [LocalizedDisplayName("Exhaust condensation")]
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity DE_Condensation { get; set; }
        #endregion

        /// <summary>
        /// Returns Object as ICloneable requires, so callers must cast the result back to
        /// NordeVexMResultData. The copy has the same runtime type, inherited input
        /// fields included.
        /// </summary>
        public Object Clone()
        {
            // MemberwiseClone copies each field as it is. Value-type fields are duplicated, but
            // reference-typed ones are shared with the original: the interface-typed members, the
            // string, and any PhysicalQuantity instances if that type is a class. Mutating a
            // shared object through the copy therefore also changes the source. Because
            // ResultBypassConfiguration is shared, the computed flags read the same on both
            // objects until one of them is given a new configuration.
            return MemberwiseClone();
        }

    }
}
