/*
 * Holds the inputs for one counterflow unit as a serializable property bag. It covers the width,
 * option flags, model name, project info, bypass and damper settings, material, plate spacing,
 * season, and the supply (S_) and exhaust (E_) air conditions plus a pressure difference. Each
 * property simply reads or writes its backing field, with no validation or conversion, so nulls
 * and out-of-range quantities pass through unchanged. Attributes tag each physical quantity with
 * its kind and give display labels. A CounterflowModel can be attached through internal methods
 * rather than a public property.
 */
using System;
using NORLELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Entities;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Abstracts;
using NORLELIN.Entities.Attributes;
using System.Xml.Serialization;
using Counterflow.Models;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Binary serialization under this attribute covers every instance field, the private attached
    /// model included, while XmlSerializer writes only the public read/write properties.
    /// </summary>
    [Serializable()]
    public class NordeVexMInputData : ICounterflowMInputData
    {
        private PhysicalQuantity __Width;
        private bool __UseStandardAirflow;
        private bool __IncludePlasticStripHandle;
        private bool __IncludeInnerSealing;
        private bool __IncludeAntibacterialTreatment;
        private string __ModelName;
        private NordeVexProjectInfo __ProjectInfo;
        private NordeVexInputBypassConfiguration __InputBypassConfiguration;

        /// <summary>
        /// The LENGTH tag only describes the quantity kind; the setter stores any PhysicalQuantity,
        /// or null, without checking its unit.
        /// </summary>
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.LENGTH)]
        public PhysicalQuantity Width
        {
            get { return this.__Width; }
            set { this.__Width = value; }
        }
        /// <summary>
        /// All four option flags start as false until set, so a freshly constructed instance
        /// requests none of these extras.
        /// </summary>
        [LocalizedDisplayName("Use standard airflow")]
        public bool UseStandardAirflow
        {
            get { return __UseStandardAirflow; }
            set { __UseStandardAirflow = value; }
        }
        [LocalizedDisplayName("Include plastic strip handle")]
        public bool IncludePlasticStripHandle
        {
            get { return __IncludePlasticStripHandle; }
            set { __IncludePlasticStripHandle = value; }
        }
        [LocalizedDisplayName("Include inner sealing")]
        public bool IncludeInnerSealing
        {
            get { return __IncludeInnerSealing; }
            set { __IncludeInnerSealing = value; }
        }
        [LocalizedDisplayName("Include antibacterial treatment")]
        public bool IncludeAntibacterialTreatment
        {
            get { return __IncludeAntibacterialTreatment; }
            set { __IncludeAntibacterialTreatment = value; }
        }

        /// <summary>
        /// Unlike its neighbours, ModelName has no LocalizedDisplayName attribute; it is stored as
        /// given, null included.
        /// </summary>
        public string ModelName
        {
            get { return __ModelName; }
            set { __ModelName = value; }
        }
        [LocalizedDisplayName("Project info")]
        public NordeVexProjectInfo ProjectInfo
        {
            get { return this.__ProjectInfo; }
            set { this.__ProjectInfo = value; }
        }

        /// <summary>
        /// Stores the object reference it is given, so changes the caller later makes to that
        /// configuration show through this property.
        /// </summary>
        [LocalizedDisplayName("Bypass & Dampers configuration")]
        public NordeVexInputBypassConfiguration InputBypassConfiguration
        {
            get { return this.__InputBypassConfiguration; }
            set { this.__InputBypassConfiguration = value; }
        }

        /// <summary>
        /// Being internal and not a property, the attached model is reachable only from the same
        /// assembly and stays out of XML output built from public properties.
        /// </summary>
        internal void SetAttachedConfig(CounterflowModel value)
        {
            this.__AttachedConfig = value;
        }
        /// <summary>
        /// Returns null until SetAttachedConfig has been called; a later call replaces the earlier
        /// model.
        /// </summary>
        internal CounterflowModel GetAttachedConfig()
        {
            return this.__AttachedConfig;
        }
        private CounterflowModel __AttachedConfig;
        /// <summary>
        /// MaterialType, PlatesDistance and Season are enums, so an unset instance holds their
        /// zero-valued member rather than null.
        /// </summary>
        public MaterialType MaterialType
        {
            get { return this.__MaterialType; }
            set { this.__MaterialType = value; }
        }
        private MaterialType __MaterialType;
        public PlatesDistance PlatesDistance
        {
            get { return this.__PlatesDistance; }
            set { this.__PlatesDistance = value; }
        }
        private PlatesDistance __PlatesDistance;
        public Season Season
        {
            get { return this.__Season; }
            set { this.__Season = value; }
        }
        private Season __Season;
        /// <summary>
        /// Supply quantities carry the S_ prefix and exhaust ones the E_ prefix, each stream having
        /// airflow, temperature and relative humidity tagged AIRFLOW, TEMPERATURE and PERCENT.
        /// </summary>
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.AIRFLOW)]
        [LocalizedDisplayName("Input supply airflow")]
        public PhysicalQuantity S_Airflow
        {
            get { return this.__S_Airflow; }
            set { this.__S_Airflow = value; }
        }
        private PhysicalQuantity __S_Airflow;
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.TEMPERATURE)]
        [LocalizedDisplayName("Input supply temperature")]
        public PhysicalQuantity S_Temperature
        {
            get { return this.__S_Temperature; }
            set { this.__S_Temperature = value; }
        }
        private PhysicalQuantity __S_Temperature;
        /// <summary>
        /// Tagged as a PERCENT quantity; no check keeps the value within any range.
        /// </summary>
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PERCENT)]
        [LocalizedDisplayName("Input supply relative humidity")]
        public PhysicalQuantity S_RelativeHumidity
        {
            get { return this.__S_RelativeHumidity; }
            set { this.__S_RelativeHumidity = value; }
        }
        private PhysicalQuantity __S_RelativeHumidity;
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.AIRFLOW)]
        [LocalizedDisplayName("Input exhaust airflow")]
        public PhysicalQuantity E_Airflow
        {
            get { return this.__E_Airflow; }
            set { this.__E_Airflow = value; }
        }
        private PhysicalQuantity __E_Airflow;
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.TEMPERATURE)]
        [LocalizedDisplayName("Input exhaust temperature")]
        public PhysicalQuantity E_Temperature
        {
            get { return this.__E_Temperature; }
            set { this.__E_Temperature = value; }
        }
        private PhysicalQuantity __E_Temperature;
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PERCENT)]
        [LocalizedDisplayName("Input exhaust relative humidity")]
        public PhysicalQuantity E_RelativeHumidity
        {
            get { return this.__E_RelativeHumidity; }
            set { this.__E_RelativeHumidity = value; }
        }
        private PhysicalQuantity __E_RelativeHumidity;
        /// <summary>
        /// Tagged PRESSURE and stored as given, like the other quantities; nothing here derives it
        /// from the two airflows.
        /// </summary>
        [PhysicalQuantity(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PRESSURE)]
        [LocalizedDisplayName("Pressure difference")]
        public PhysicalQuantity PressureDifference
        {
            get { return this.__PressureDifference; }
            set { this.__PressureDifference = value; }
        }
        private PhysicalQuantity __PressureDifference;
    }
}
