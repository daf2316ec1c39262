using System;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace SOLDELIN.Entities.Public.Input
{
    /// <summary>
    /// Representation of all input data required for the motor calculation
    /// </summary>
    [Guid("3CC215D7-4269-4CB9-B16D-9CAC06E25F81")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IEldaRiaMInputData))]
    public class EldaRiaMInputData : IEldaRiaMInputData
    {
        /// <summary>
        /// Individual choice by the user - if false the calculation shall not be executed without
        /// knowledge of the legal ecodesign verification requirements (COSTS AND ENERGY SAVING(!)) 
        /// </summary>
        public bool AllowTheoreticalCalculation { get; set; }

        /// <summary>
        /// Indifivual choice by the user - if true 293.15 K (20 °C) and 101.325 kPa (1 atm) are taken into account for the calculation results
        /// </summary>
        public bool UseStandardAirflow { get; set; }

        /// <summary>
        /// Individual choice by the user - if true the operating air change rate correction is taken into account in the calculation
        /// </summary>
        public bool UseOACFCorrection { get; set; } //ACCR

        private IEldaRiaInputConfiguration _inputConfiguration;

        /// <summary>
        /// Definition of all required input parameters for an air handling unit.
        /// </summary>
        public IEldaRiaInputConfiguration InputConfiguration
        {
            get { return _inputConfiguration; }
            set
            {
                // Null is accepted here and replaces the default built by the constructor.
                _inputConfiguration = value;
            }
        }

        #region COM compatibility

        /// <summary>
        ///同上(仅供COM兼容)
        /// </summary>
        [ComVisible(false)]
        public EldaRiaInputConfiguration InputConfigurationObject
        {
            // Returns null when the configuration is set but is some other implementation of
            // IEldaRiaInputConfiguration, so COM callers cannot tell that case from an
            // unset one.
            get { return InputConfiguration as EldaRiaInputConfiguration; }
            set
            {
                // Routes through the interface property so both views always share the same
                // backing field.
                InputConfiguration = value;
            }
        }

        #endregion

        private IDorviRixInputPriceConfiguration _priceConfiguration;

        /// <summary>
        /// Definition of all required input parameters for energy and CO2 emission price calculation.
        /// </summary>
        public IDorviRixInputPriceConfiguration PriceConfiguration
        {
            get { return _priceConfiguration; }
            set
            {
                // No default is created for this one, so it stays null until set.
                _priceConfiguration = value;
            }
        }

        #region COM compatibility

        /// <summary>
        /// Same as <see cref="PriceConfiguration"/>. This property is needed for COM compatibility.
        /// </summary>
        [ComVisible(false)]
        public DorviRixInputPriceConfiguration PriceConfigurationObject
        {
            // Read-only view: PriceConfiguration has no COM-visible setter here. A null is
            // returned when the price configuration is not this concrete type.
            get { return PriceConfiguration as DorviRixInputPriceConfiguration; }
        }

        #endregion

        private DorviRixSeason _season;

        /// <summary>
        /// Setting of the air handling unit usage type.
        /// </summary>
        public DorviRixSeason Season
        {
            get { return _season; }
            set
            {
                // Defaults to the enum's zero value when never assigned.
                _season = value;
            }
        }

        private IEldaRiaProjectInfo _projectInfo;

        /// <summary>
        /// Additional information about the calculation project
        /// </summary>
        public IEldaRiaProjectInfo ProjectInfo
        {
            get
            {
                return _projectInfo;
            }
            set
            {
                // Stored as given; null is not rejected.
                _projectInfo = value;
            }
        }

        /// <summary>
        /// Backpressure correction in front of the air handling unit in kPa
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.PRESSURE)]
        public PhysicalQuantity PressureDifference { get; set; }

        /// <summary>
        /// Default constructor. Creates the default input configuration.
        /// </summary>
        public EldaRiaMInputData()
        {
            // InputConfiguration is never null on a fresh instance. PriceConfiguration,
            // ProjectInfo and all physical quantities start as null until the caller assigns them.
            InputConfiguration = new EldaRiaInputConfiguration();
        }

        #region input-data-start-condition

        /// <summary>
        /// Air flow at the start of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity S_Airflow { get; set; }

        /// <summary>
        /// Air mass flow at the start of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity S_Massflow { get; set; }

        /// <summary>
        /// Relative humidity of p.a. at the start of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity S_RelativeHumidity { get; set; }

        /// <summary>
        /// Air temperature at the start of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity S_Temperature { get; set; }
        #endregion

        #region input-data-end-condition

        /// <summary>
        /// Air flow at the end of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.AIRFLOW)]
        public PhysicalQuantity E_Airflow { get; set; }

        /// <summary>
        /// Mass flow at the end of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.MASSFLOW)]
        public PhysicalQuantity E_Massflow { get; set; }

        /// <summary>
        /// Relative humidity of the p.a. at the end of the air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.PERCENT)]
        public PhysicalQuantity E_RelativeHumidity { get; set; }

        /// <summary>
        /// Air temperature at the end of the machined air treatment
        /// </summary>
        [PhysicalQuantityAttribute(PhysicalQuantityType.TEMPERATURE)]
        public PhysicalQuantity E_Temperature { get; set; }
        #endregion
    }
}
