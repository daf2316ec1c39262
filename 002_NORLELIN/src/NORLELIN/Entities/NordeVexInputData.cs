using System;
using System.Runtime.InteropServices;
using Counterflow.Models;
using NORLELIN.Entities.Attributes;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;


namespace NORLELIN.Entities
{
    /// <summary>
    /// Counterflow input data class. Holds the exchanger settings, air conditions and project information.
    /// </summary>
    /// <conceptualLink target="557f7b6c-f80f-40e5-99eb-458b7a6147fe" />
    [Serializable]
    [ComVisible( true )]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "385DAF85-58BF-4873-B309-4DD63665E87A" )]
	public class NordeVexInputData : FENLANIXBaseEntity, NORLELIN.Abstracts.Entities.ICounterflowInputData, ICloneable
	{
        /// <summary>
        /// This field is reachable only through SetExtraInput and GetExtraInput, so it stays
        /// outside the public property surface that the other members expose.
        /// </summary>
        private CounterflowModel _extraInput;

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width [m].
        /// </value>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double Width { get; set; }
        
        /// <summary>
        /// Gets or sets the type of the material.
        /// </summary>
        /// <value>
        /// The type of the material.
        /// </value>
        public MaterialType MaterialType { get; set; }

        /// <summary>
        /// Gets or sets the plates distance.
        /// </summary>
        /// <value>
        /// The plates distance.
        /// </value>
        public PlatesDistance PlatesDistance { get; set; }
        
        /// <summary>
        /// Gets or sets the season.
        /// </summary>
        /// <value>
        /// The season.
        /// </value>
        public Season Season { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether [use standard airflow].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use standard airflow]; otherwise, <c>false</c>.
        /// </value>
        public bool UseStandardAirflow { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether to [include plastic strip handle].
        /// </summary>
        /// <value>     
        ///   <c>true</c> if to [include plastic strip handle]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludePlasticStripHandle { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether to [include inner sealing].
        /// </summary>
        /// <value>     
        ///   <c>true</c> if to [include inner sealing]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeInnerSealing { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether to [include antibacterial treatment].
        /// </summary>
        /// <value>     
        ///   <c>true</c> if to [include antibacterial treatment]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeAntibacterialTreatment { get; set; }

        /// <summary>
        /// Gets a value indicating whether to [include dampers].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include dampers]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeDampers
        {
            get
            {
                // Dampers count as included only when both the bypass configuration and its damper
                // configuration are present; if either is null the answer is false rather than an
                // exception.
                if( InputBypassConfiguration != null && InputBypassConfiguration.InputDampersConfiguration != null )
                {
                    // A damper configuration whose shaft position is NONE means no dampers, even
                    // though the configuration object exists. Any other shaft position means
                    // dampers are included.
                    return !InputBypassConfiguration.InputDampersConfiguration.DamperShaftPosition.Equals(DamperShaftPosition.NONE);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether to [include bypass].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include bypass]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeBypass
        {
            get
            {
                // A missing bypass configuration means no bypass, so this never throws on null.
                if( InputBypassConfiguration != null )
                {
                    // The bypass counts as included for every bypass type except WITHOUT. Adding a
                    // new BypassType value therefore makes it count as a bypass unless this check
                    // changes.
                    return !InputBypassConfiguration.Type.Equals(BypassType.WITHOUT);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Gets or sets the project info.
        /// </summary>
        /// <value>
        /// The project info.
        /// </value>
        public NordeVexProjectInfo ProjectInfo { get; set; }
        
        /// <summary>
        /// Gets or sets the input bypass configuration.
        /// </summary>
        /// <value>
        /// The input bypass configuration.
        /// </value>
        public NordeVexInputBypassConfiguration InputBypassConfiguration { get; set; }
        
        /// <summary>
        /// Sets the extra input model.
        /// </summary>
        /// <param name="value">The extra input model.</param>
        internal void SetExtraInput( CounterflowModel value )
        {
            // This stores the reference as given, so later changes to the model by the caller show
            // through GetExtraInput.
            _extraInput = value;
        }

        /// <summary>
        /// Gets the extra input model.
        /// </summary>
        /// <returns>The extra input model.</returns>
        internal CounterflowModel GetExtraInput()
        {
            // This returns null until SetExtraInput has been called.
            return _extraInput;
        }



        /// <summary>
        /// Gets or sets the outdoor air volume flow [m³/h]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public double S_Airflow { get; set; }
        
        /// <summary>
        /// Gets or sets the outdoor air mass flow [kg/h]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public double S_Massflow { get; set; }

		/// <summary>
        /// Gets or sets the outdoor air temperature. [°C]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public double S_Temperature { get; set; }
               
		/// <summary>
        /// Gets or sets the outdoor air relative humidity. [%]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public double S_RelativeHumidity { get; set; }

        /// <summary>
        /// Gets or sets the waste air volume flow [m³/h]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.AIRFLOW)]
        public double E_Airflow { get; set; }
        
        /// <summary>
        /// Gets or sets the waste air mass flow [kg/h]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.MASSFLOW)]
        public double E_Massflow { get; set; }

		/// <summary>
        /// Gets or sets the waste air temperature. [°C]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.TEMPERATURE)]
        public double E_Temperature { get; set; }
               
		/// <summary>
        /// Gets or sets the waste air relative humidity. [%]
        /// </summary>
        [PhysicalQuantity(PhysicalQuantityType.PERCENT)]
        public double E_RelativeHumidity { get; set; }

           
		/// <summary>
        /// Gets or sets the pressure difference of the HEX [Pa]
        /// </summary>
        /// <value>     
        /// The pressure difference in Pa.
        /// </value>
        [PhysicalQuantity( PhysicalQuantityType.PRESSURE )]
        public double PressureDifference { get; set; }

		/// <summary>
        /// Gets or sets the required pressure drop of the HEX [Pa]
        /// </summary>
        /// <value>     
        /// The required pressure drop in Pa.
        /// </value>
        [PhysicalQuantity(PhysicalQuantityType.PRESSURE)]
        public double RequiredPressureDrop { get; set; }
                
        #region ICloneable.
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares ProjectInfo,
            // InputBypassConfiguration and the extra input model with this instance. Changing a
            // nested object through one copy is visible through the other; only the value-type
            // fields and the string and enum settings are independent.
            return this.MemberwiseClone();
        }
        #endregion
    }    
}
