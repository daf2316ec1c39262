using System;
using System.Linq;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;

namespace SOLDELIN.Entities.Public.Result
{
    /// <summary>
    /// Result data of a rotary heat exchanger calculation
    /// </summary>
    [ComDefaultInterface (typeof (IDorviRixMResultData))]
    [Guid ("CE877D28-D850-4171-8E82-CB9088FA2C94")]
    [ComVisible (true)]
    public class DorviRixMResultData : EldaRiaMInputData, IDorviRixMResultData
    {
        /// <summary>
        /// Error or warning message code
        /// </summary>
        public string DescriptionCode { get; set; }

        /// <summary>
        /// List of operation messages (auto filled)
        /// </summary>
        public IDorviRixOperationMessage[] OperationMessages { get; set; } = new DorviRixOperationMessage[0];

        /// <summary>
        /// Is Error
        /// </summary>
        public bool IsError
        {
            // Evaluated on every read from the current messages, so it reflects any later change
            // to OperationMessages and is never stored.
            get 
            {
                // A null OperationMessages array means no errors, so IsError is false instead of
                // throwing. The default is an empty array, which also gives false; only an
                // explicit null assignment reaches the null branch.
                return this.OperationMessages != null 
                    ? this.OperationMessages.Count (x => x.IsError) > 0
                    : false;
            }
        }

        /// <summary>
        /// All errors as a string
        /// </summary>
        public string ErrorMessages (string separator)
        {
            // The null-conditional chain turns a null OperationMessages into an empty array, so
            // String.Join returns an empty string rather than throwing. Messages keep their array
            // order, and no separator is added before the first or after the last one.
            return String.Join (
                separator,
                this.OperationMessages?.Where (msg => msg.IsError)?.Select (msg => msg.Message)?.ToArray () ?? new string[0]);
        }

        /// <summary>
        /// All warnings as a string
        /// </summary>
        public string NonErrorMessages (string separator)
        {
            // Any message whose IsError is false counts as a warning here, so together with
            // ErrorMessages every message lands in exactly one of the two strings. With no
            // warnings the result is an empty string.
            return String.Join (
                separator,
                this.OperationMessages?.Where (msg => !msg.IsError)?.Select (msg => msg.Message)?.ToArray () ?? new string[0]);
        }

        /// <summary>
        /// All errors and warnings as one string
        /// </summary>
        public string AllMessages (string separator)
        {
            // Errors and warnings are joined in their array order, not grouped by kind, so this
            // differs from ErrorMessages followed by NonErrorMessages whenever the two kinds
            // interleave. A null or empty OperationMessages gives an empty string.
            return String.Join (
                separator,
                this.OperationMessages?.Select (msg => msg.Message)?.ToArray () ?? new string[0]);
        }

        #region RESULT VALUES

        /// <summary>
        /// If True freezing appears in the described operating point
        /// </summary>
        public bool IsPosibilityOfFreezing { get; set; }

        /// <summary>
        /// Hilft auch zum Ausbinden einer Konfiguration
        /// </summary>
        public IEldaRiaResultConfiguration ResultConfiguration { get; set; }

        /// <summary>
        /// .Net Only API
        /// </summary>
        [ComVisible (false)]
        public EldaRiaResultConfiguration ResultConfigurationObject
        {
            // The "as" cast returns null when the interface was set to some other implementation
            // of IEldaRiaResultConfiguration, for example one supplied by a COM client, so
            // callers must check for null even when ResultConfiguration itself is set. This
            // property has no storage of its own; it reads and writes the same value as
            // ResultConfiguration.
            get { return this.ResultConfiguration as EldaRiaResultConfiguration; }
            // Writing through the typed property replaces the interface-typed value, so the two
            // views can never disagree.
            set { this.ResultConfiguration = value; }
        }

        /// <summary>
        /// Price data object
        /// </summary>
        public IDorviRixResultPriceInfo PriceInfo { get; set; }


        /// <summary>
        /// .Net Only API
        /// </summary>
        [ComVisible (false)]
        public DorviRixResultPriceInfo PriceInfoObject
        {
            // Yields null when PriceInfo holds an implementation other than
            // DorviRixResultPriceInfo, even though PriceInfo is not null. It is hidden from
            // COM, so COM clients only ever see the interface.
            get { return this.PriceInfo as DorviRixResultPriceInfo; }
            // Stores into PriceInfo, the single backing value shared with the COM-visible
            // property.
            set { this.PriceInfo = value; }
        }

        /// <summary>
        /// License data object
        /// </summary>
        public IDorviRixLicenseInfo LicenseInfo { get; set; }

        /// <summary>
        /// .Net Only API
        /// </summary>
        [ComVisible (false)]
        public DorviRixLicenseInfo LicenseInfoObject
        {
            // Yields null when LicenseInfo holds an implementation other than
            // DorviRixLicenseInfo. Reads and writes go through LicenseInfo, so both properties
            // always refer to the same object.
            get { return this.LicenseInfo as DorviRixLicenseInfo; }
            // Assigning null here also clears LicenseInfo.
            set { this.LicenseInfo = value; }
        }

        /// <summary>
        /// Barometric pressure at location (Luftdruck)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity BarometricPressure { get; set; }

        /// <summary>
        /// Height above sea level of the place of performing the test, as defined in 10.2.5
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.LENGTH)]
        public PhysicalQuantity HeightAboveSeaLevel { get; set; }

        /// <summary>
        /// Energy Efficiency Class
        /// </summary>
        public DorviRixEnergyEfficiencyClass EnergyEfficiencyClass { get; set; }

        /// <summary>
        /// Specific Fan Power (Nt) “Fan Efficiency Calculation”
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity EnergyEfficiency { get; set; }

        /// <summary>
        /// Total weight of the device
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.WEIGHT)]
        public PhysicalQuantity TotalWeight { get; set; }

        /// <summary>
        /// Electricity consumption of the Fans in Area E [W] (Actual Electric Total Power)
        /// </summary>
        public Double EATR { get; set; }

        /// <summary>
        /// Reduction Factor of additional Air Conditioning System power consumption Abzug Klimagerät in [-]
        /// OACF als Zahl 
        /// </summary>
        public Double OACF { get; set; }

        /// <summary>
        /// Temperature efficiency as per EN308 – Calculation Summary
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity EN308TemperatureEfficiency { get; set; }

        /// <summary>
        /// True if the EN308 temperature efficiency is at least 73
        /// </summary>
        public bool CompliesWithErP2018
        {
            get
            {
                // Compares the raw double against a fixed threshold of 73, so the unit that
                // Value holds decides the meaning: a percentage given as 0.73 would never
                // pass. The boundary is inclusive, so exactly 73.0 counts as compliant.
                return this.EN308TemperatureEfficiency.Value >= 73.0;
            }
        }

        /// <summary>
        /// Actual airflow on the supply air side (Soll-Volumenstrom SUP) m3/h
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity S_ActualAirflow { get; set; }


        /// <summary>
        /// Moisture content inlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity S_BE_WaterContent { get; set; }

        /// <summary>
        /// Enthalpy inlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity S_BE_Enthalpy { get; set; }


        /// <summary>
        /// Actual airflow on the extract air side (Soll-Volumenstrom ETA)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity E_ActualAirflow { get; set; }

        /// <summary>
        /// Moisture content inlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity E_BE_WaterContent { get; set; }

        /// <summary>
        /// Enthalpy inlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity E_BE_Enthalpy { get; set; }


        /// <summary>
        /// Corrected airflow on the supply air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity S_AE_ActualAirflow { get; set; }

        /// <summary>
        /// Mass air flow at outlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity S_AE_Massflow { get; set; }

        /// <summary>
        /// Corrected outlet temperature (sensible) 
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity S_AE_Temperature { get; set; }

        /// <summary>
        /// Corrected outlet conditions (humidity) Moisture content outlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity S_AE_WaterContent { get; set; }


        /// <summary>
        /// Relative Humidity at outlet for latent temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity S_AE_RelativeHumidity { get; set; }

        /// <summary>
        /// Enthalpy outlet for sensible temperature 
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity S_AE_Enthalpy { get; set; }

        /// <summary>
        /// (Face velocity) (Frontgeschwindigkeit am SUP-Ausgang)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.SPEED)]
        public PhysicalQuantity S_VelocityFace { get; set; }

        /// <summary>
        /// Pressure drop supply air side (Druckabfall)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity S_PressureDrop { get; set; }

        /// <summary>
        /// Pressure drop supply air side (Druckabfall)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity S_PressureDropActualAirflow { get; set; }

        /// <summary>
        /// Amount of condensation on the supply air side (l/h)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity S_Condensation { get; set; }


        /// <summary>
        /// Humidity Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity S_HumidityEfficiency { get; set; }

        /// <summary>
        /// Enthalpy Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity S_EnthalpyEfficiency { get; set; }

        /// <summary>
        /// Temperature Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity S_TemperatureEfficiency { get; set; }

        /// <summary>
        /// Latent Heat Recovery on the supply air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity S_HR_Latent { get; set; }

        /// <summary>
        /// Sensible Heat Recovery on the supply air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity S_HR_Sensible { get; set; }

        /// <summary>
        /// Total Heat Recovery
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity S_HR_Total { get; set; }


        /// <summary>
        /// corrected airflow on the extract air side (Wahre Volumenstrom ETA)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity E_AE_ActualAirflow { get; set; }

        /// <summary>
        /// Mass air flow at outlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity E_AE_Massflow { get; set; }

        /// <summary>
        /// Corrected outlet temperature (sensible) 
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity E_AE_Temperature { get; set; }

        /// <summary>
        /// Corrected outlet conditions (humidity) Moisture content outlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.HUMIDITY)]
        public PhysicalQuantity E_AE_WaterContent { get; set; }

        /// <summary>
        /// Relative Humidity at outlet for latent temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity E_AE_RelativeHumidity { get; set; }

        /// <summary>
        /// Enthalpy outlet for sensible temperature
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.ENTHALPY)]
        public PhysicalQuantity E_AE_Enthalpy { get; set; }

        /// <summary>
        /// Face velocity at EAF outlet
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.SPEED)]
        public PhysicalQuantity E_VelocityFace { get; set; }

        /// <summary>
        /// Pressure drop extract (calculated) (Druckabfall) ((ART))
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity E_PressureDrop { get; set; }

        /// <summary>
        /// Pressure drop extract air side (Druckabfall)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity E_PressureDropActualAirflow { get; set; }

        /// <summary>
        /// Amount of condensation on the extract air side (l/h)
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity E_Condensation { get; set; }


        /// <summary>
        /// Humidity Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity E_HumidityEfficiency { get; set; }

        /// <summary>
        /// Enthalpy Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity E_EnthalpyEfficiency { get; set; }

        /// <summary>
        /// Temperature Efficiency Ratio
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity E_TemperatureEfficiency { get; set; }

        /// <summary>
        /// Latent Heating Recovery on the extract air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity E_HR_Latent { get; set; }

        /// <summary>
        /// Sensible Heating Recovery on the extract air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity E_HR_Sensible { get; set; }

        /// <summary>
        /// Total Heat Recovery on the extract air side
        /// </summary>
        [PhysicalQuantity (PhysicalQuantityType.POWER)]
        public PhysicalQuantity E_HR_Total { get; set; }

        #endregion
    }
}
