/*
 * Holds the outcome of one calculation on top of the input data it inherits: a description code, a
 * growing list of operation messages, configuration, price and license objects, and a long run of
 * numeric results in two parallel groups prefixed S_ and E_. Messages go in through AddMessage,
 * and IsError is worked out from them on every read rather than stored. Each property ending in
 * "Object" forwards to another property, so both names share one backing field. The constructor
 * sets EATR to 1. Every other number starts at zero, each flag at false and each reference at null
 * until the code that fills the result assigns it.
 */
using System;
using System.Collections.Generic;
using SOLDELIN.Enums;
using SOLDELIN.Entities.Public.Input;
using System.Linq;
using SOLDELIN.Help.Message;
using SOLDELIN.Entities.Public.Result;
using TypeMarkers;

namespace SOLDELIN.Entities.Internal
{
    /// <summary>
    /// This internal type is paired by the attribute with the public DorviRixMResultData.
    /// Renaming or removing a property here can break that pairing without a compile error.
    /// </summary>
    [TargetType(typeof(DorviRixMResultData))]
    internal class DorviRixResultData : DorviRixInputData
    {
        /// <summary>
        /// Starts as null and stays null unless a caller sets it; nothing in this type fills it.
        /// </summary>
        private string _descriptionCode;

        public string DescriptionCode
        {
            get { return _descriptionCode; }
            set { _descriptionCode = value; }
        }
        
        /// <summary>
        /// A null value here means no messages yet; AddMessage and IsError both treat null as an
        /// empty list.
        /// </summary>
        private IEnumerable<DorviRixOperationMessage> _operationMessage;

        public IEnumerable<DorviRixOperationMessage> OperationMessages
        {
            get { return _operationMessage; }
            set { _operationMessage = value; }
        }

        /// <summary>
        /// Copies any existing messages into a new list, appends the new one last and stores the
        /// result as an array, so order of arrival is kept. For example, two stored messages plus
        /// one call give a three-element array with the new message at index 2. Each call rebuilds
        /// the whole collection, so adding n messages costs about n squared copies. The message
        /// should not be null, because IsError reads IsError on every element.
        /// </summary>
        public void AddMessage(DorviRixOperationMessage message)
        {
            var messages = new List<DorviRixOperationMessage>();

            // If OperationMessages was assigned a lazy sequence, it is enumerated here once and
            // frozen into the new array.
            if (OperationMessages != null)
                messages.AddRange(OperationMessages);

            messages.Add(message);

            // Storing an array rather than the list means later changes to the local list cannot
            // leak into the stored messages.
            OperationMessages = messages.ToArray();
        }


        /// <summary>
        /// Returns false when there are no messages and true as soon as at least one message
        /// reports IsError. For example, a warning followed by an error counts one error, so the
        /// result is true. The value is recomputed on each read and never cached, so it follows any
        /// reassignment of OperationMessages.
        /// </summary>
        public bool IsError
        {
            get
            {
                if (OperationMessages == null)
                    return false;

                // Count walks the whole sequence even after the first error is found; the answer
                // matches Any, only the cost differs.
                return OperationMessages.Count(el => el.IsError) > 0;
            }
        }

        /// <summary>
        /// Defaults to false; nothing in this type sets it.
        /// </summary>
        private bool _isPosibilityOfFreezing;

        public bool IsPosibilityOfFreezing
        {
            get { return _isPosibilityOfFreezing; }
            set { _isPosibilityOfFreezing = value; }
        }

        private EldaRiaResultConfiguration _resultConfig;

        public EldaRiaResultConfiguration ResultConfiguration
        {
            get { return _resultConfig; }
            set { _resultConfig = value; }
        }

        /// <summary>
        /// An alias for ResultConfiguration, so a write through either name is seen through both.
        /// </summary>
        public EldaRiaResultConfiguration ResultConfigurationObject
        {
            get { return ResultConfiguration; }
            set { ResultConfiguration = value; }
        }

        /// <summary>
        /// An unset enum field holds whichever member has the value zero.
        /// </summary>
        private DorviRixEnergyEfficiencyClass _energyEfficiencyClass;

        public DorviRixEnergyEfficiencyClass EnergyEfficiencyClass
        {
            get { return _energyEfficiencyClass; }
            set { _energyEfficiencyClass = value; }
        }
        

        private DorviRixResultPriceInfo _resultPriceInfo;

        public DorviRixResultPriceInfo PriceInfo
        {
            get { return _resultPriceInfo; }
            set { _resultPriceInfo = value; }
        }

        /// <summary>
        /// An alias for PriceInfo that shares the same backing field.
        /// </summary>
        public DorviRixResultPriceInfo PriceInfoObject
        {
            get { return PriceInfo; }
            set { PriceInfo = value; }
        }

        
        private DorviRixLicenseInfo _licenseInfo;

        public DorviRixLicenseInfo LicenseInfo
        {
            get { return _licenseInfo; }
            set { _licenseInfo = value; }
        }

        /// <summary>
        /// An alias for LicenseInfo that shares the same backing field.
        /// </summary>
        public DorviRixLicenseInfo LicenseInfoObject
        {
            get { return LicenseInfo; }
            set { LicenseInfo = value; }
        }



        /// <summary>
        /// The S_ values from here on are plain storage with no checks, limits or unit conversion,
        /// so their units and ranges are whatever the producing calculation writes.
        /// </summary>
        private double _S_Actualairflow;

        public double S_ActualAirflow
        {
            get { return _S_Actualairflow; }
            set { _S_Actualairflow = value; }
        }

        private double _S_BE_watercontent;

        public double S_BE_WaterContent
        {
            get { return _S_BE_watercontent; }
            set { _S_BE_watercontent = value; }
        }


        private double _S_BE_enthalpy;

        public double S_BE_Enthalpy
        {
            get { return _S_BE_enthalpy; }
            set { _S_BE_enthalpy = value; }
        }
        

        /// <summary>
        /// The E_ values mirror the S_ group name for name and are just as independent; setting one
        /// never updates its S_ counterpart.
        /// </summary>
        private double _E_Actualairflow;

        public double E_ActualAirflow
        {
            get { return _E_Actualairflow; }
            set { _E_Actualairflow = value; }
        }

        private double _E_BE_WaterContent;

        public double E_BE_WaterContent
        {
            get { return _E_BE_WaterContent; }
            set { _E_BE_WaterContent = value; }
        }
               

        private double _E_BE_enthalpy;

        public double E_BE_Enthalpy
        {
            get { return _E_BE_enthalpy; }
            set { _E_BE_enthalpy = value; }
        }
               

        /// <summary>
        /// The S_AE_ values are stored apart from the S_BE_ values above; no getter derives one
        /// from the other.
        /// </summary>
        private double _S_AE_Actualairflow;

        public double S_AE_ActualAirflow
        {
            get { return _S_AE_Actualairflow; }
            set { _S_AE_Actualairflow = value; }
        }

        private double _S_AE_massflow;

        public double S_AE_Massflow
        {
            get { return _S_AE_massflow; }
            set { _S_AE_massflow = value; }
        }

        private double _S_AE_temperature;

        public double S_AE_Temperature
        {
            get { return _S_AE_temperature; }
            set { _S_AE_temperature = value; }
        }
               

        private double _S_AE_WaterContent;

        public double S_AE_WaterContent
        {
            get { return _S_AE_WaterContent; }
            set { _S_AE_WaterContent = value; }
        }


        private double _S_AE_RelativeHumidity;

        public double S_AE_RelativeHumidity
        {
            get { return _S_AE_RelativeHumidity; }
            set { _S_AE_RelativeHumidity = value; }
        }

        private double _S_AE_enthalpy;

        public double S_AE_Enthalpy
        {
            get { return _S_AE_enthalpy; }
            set { _S_AE_enthalpy = value; }
        }
        

        /// <summary>
        /// The three face velocities are stored independently, and none is derived from the
        /// airflows or from the other two here.
        /// </summary>
        private double _S_velocityFace;

        public double S_VelocityFace
        {
            get { return _S_velocityFace; }
            set { _S_velocityFace = value; }
        }


        private double _S_velocityFaceStdAirflow;

        public double S_VelocityFaceStandardAirflow
        {
            get { return _S_velocityFaceStdAirflow; }
            set { _S_velocityFaceStdAirflow = value; }
        }

        private double _S_velocityFaceActAirflow;

        public double S_VelocityFaceActualAirflow
        {
            get { return _S_velocityFaceActAirflow; }
            set { _S_velocityFaceActAirflow = value; }
        }


        /// <summary>
        /// The pressure drop and the actual-airflow pressure drop are separate fields, so a
        /// consumer must pick the one it needs.
        /// </summary>
        private double _S_PressureDrop;

        public double S_PressureDrop
        {
            get { return _S_PressureDrop; }
            set { _S_PressureDrop = value; }
        }

        private double _S_PressureDropActualAirflow;

        public double S_PressureDropActualAirflow
        {
            get { return _S_PressureDropActualAirflow; }
            set { _S_PressureDropActualAirflow = value; }
        }


        private double _S_condensation;

        public double S_Condensation
        {
            get { return _S_condensation; }
            set { _S_condensation = value; }
        }

        private double _S_HumidityEfficiency;

        public double S_HumidityEfficiency
        {
            get { return _S_HumidityEfficiency; }
            set { _S_HumidityEfficiency = value; }
        }


        /// <summary>
        /// The three efficiency fields are not tied together or range-checked; a value of 0 may
        /// equally mean never set.
        /// </summary>
        private double _S_enthalpyEfficiency;

        public double S_EnthalpyEfficiency
        {
            get { return _S_enthalpyEfficiency; }
            set { _S_enthalpyEfficiency = value; }
        }

        private double _S_TemperatureEfficiency;

        public double S_TemperatureEfficiency
        {
            get { return _S_TemperatureEfficiency; }
            set { _S_TemperatureEfficiency = value; }
        }

        private double _S_HR_Latent;

        public double S_HR_Latent
        {
            get { return _S_HR_Latent; }
            set { _S_HR_Latent = value; }
        }

        private double _S_HR_Sensible;

        public double S_HR_Sensible
        {
            get { return _S_HR_Sensible; }
            set { _S_HR_Sensible = value; }
        }

        /// <summary>
        /// Not computed from S_HR_Latent and S_HR_Sensible; if a consumer expects their sum, the
        /// producer must store a consistent value.
        /// </summary>
        private double _S_HR_Total;

        public double S_HR_Total
        {
            get { return _S_HR_Total; }
            set { _S_HR_Total = value; }
        }


        /// <summary>
        /// Begins the E_AE_ counterpart of the S_AE_ group, with the same independent fields.
        /// </summary>
        private double _E_AE_Actualairflow;

        public double E_AE_ActualAirflow
        {
            get { return _E_AE_Actualairflow; }
            set { _E_AE_Actualairflow = value; }
        }

        private double _E_AE_massflow;

        public double E_AE_Massflow
        {
            get { return _E_AE_massflow; }
            set { _E_AE_massflow = value; }
        }

        private double _E_AE_temperature;

        public double E_AE_Temperature
        {
            get { return _E_AE_temperature; }
            set { _E_AE_temperature = value; }
        }


        private double _E_AE_WaterContent;

        public double E_AE_WaterContent
        {
            get { return _E_AE_WaterContent; }
            set { _E_AE_WaterContent = value; }
        }

        private double _E_AE_RelativeHumidity;

        public double E_AE_RelativeHumidity
        {
            get { return _E_AE_RelativeHumidity; }
            set { _E_AE_RelativeHumidity = value; }
        }

        private double _E_AE_Enthalpy;

        public double E_AE_Enthalpy
        {
            get { return _E_AE_Enthalpy; }
            set { _E_AE_Enthalpy = value; }
        }


        private double _E_VelocityFace;

        public double E_VelocityFace
        {
            get { return _E_VelocityFace; }
            set { _E_VelocityFace = value; }
        }

        private double _E_VelocityFaceStandardAirflow;

        public double E_VelocityFaceStandardAirflow
        {
            get { return _E_VelocityFaceStandardAirflow; }
            set { _E_VelocityFaceStandardAirflow = value; }
        }

        private double _E_VelocityFaceActualAirflow;

        public double E_VelocityFaceActualAirflow
        {
            get { return _E_VelocityFaceActualAirflow; }
            set { _E_VelocityFaceActualAirflow = value; }
        }

        private double _E_PressureDrop;

        public double E_PressureDrop
        {
            get { return _E_PressureDrop; }
            set { _E_PressureDrop = value; }
        }

        private double _E_PressureDropActualAirflow;

        public double E_PressureDropActualAirflow
        {
            get { return _E_PressureDropActualAirflow; }
            set { _E_PressureDropActualAirflow = value; }
        }

        private double _E_Condensation;

        public double E_Condensation
        {
            get { return _E_Condensation; }
            set { _E_Condensation = value; }
        }

        private double _E_HumidityEfficiency;

        public double E_HumidityEfficiency
        {
            get { return _E_HumidityEfficiency; }
            set { _E_HumidityEfficiency = value; }
        }
        
        private double _E_EnthalpyEfficiency;

        public double E_EnthalpyEfficiency
        {
            get { return _E_EnthalpyEfficiency; }
            set { _E_EnthalpyEfficiency = value; }
        }

        private double _E_TemperatureEfficiency;

        public double E_TemperatureEfficiency
        {
            get { return _E_TemperatureEfficiency; }
            set { _E_TemperatureEfficiency = value; }
        }

        private double _E_HR_Latent;

        public double E_HR_Latent
        {
            get { return _E_HR_Latent; }
            set { _E_HR_Latent = value; }
        }

        private double _E_HR_Sensible;

        public double E_HR_Sensible
        {
            get { return _E_HR_Sensible; }
            set { _E_HR_Sensible = value; }
        }

        private double _E_HR_Total;

        /// <summary>
        /// Stored directly, like S_HR_Total, and not summed from the latent and sensible values.
        /// </summary>
        public double E_HR_Total
        {
            get { return _E_HR_Total; }
            set { _E_HR_Total = value; }
        }

        private double _energyEfficiency;

        /// <summary>
        /// Independent of EnergyEfficiencyClass; setting one does not update the other.
        /// </summary>
        public double EnergyEfficiency
        {
            get { return _energyEfficiency; }
            set { _energyEfficiency = value; }
        }
               
        private double _totalWeight;

        public double TotalWeight
        {
            get { return _totalWeight; }
            set { _totalWeight = value; }
        }

        private double _EATR;

        /// <summary>
        /// The only numeric result with a non-zero default, set to 1 by the constructor.
        /// </summary>
        public double EATR
        {
            get { return _EATR; }
            set { _EATR = value; }
        }

        /// <summary>
        /// The base constructor runs first, then EATR is set to 1. As a result, a result that is
        /// never assigned an EATR reads 1 instead of the 0 that every other double starts with.
        /// </summary>
        public DorviRixResultData()
        {
            EATR = 1;
        }

        private double _OACF;

        public double OACF
        {
            get { return _OACF; }
            set { _OACF = value; }
        }

        private double _EN308TemperatureEfficiency;

        /// <summary>
        /// Held apart from S_TemperatureEfficiency and E_TemperatureEfficiency, with no link
        /// between them in this type.
        /// </summary>
        public double EN308TemperatureEfficiency
        {
            get { return _EN308TemperatureEfficiency; }
            set { _EN308TemperatureEfficiency = value; }
        }

        private bool _complianceErP2018;

        /// <summary>
        /// Defaults to false and is not derived from any efficiency value here, so it is only true
        /// when a caller sets it.
        /// </summary>
        public bool CompliesWithErP2018
        {
            get { return _complianceErP2018; }
            set { _complianceErP2018 = value; }
        }

    }
}
