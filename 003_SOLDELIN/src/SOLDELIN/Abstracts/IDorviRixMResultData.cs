using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Enums;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Result data of a rotary heat calculation - all input values combined with the calculation results.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("4E9E2CD4-E9A7-4C0B-8345-7F5C81EC1EA8")]
    public interface IDorviRixMResultData : IEldaRiaMInputData
    {
        /// <summary>
        /// Descriptive code of the Rotary Heat Exchanger.
        /// </summary>
        string DescriptionCode
        {
            // The result interface inherits all input members, so one object carries both the
            // inputs and the outputs of a calculation.
            get;
            set;
        }

        /// <summary>
        /// Resulting messages of the calculation process. Will contain a informations loaded from file definition for
        /// calculation messages ordered by code.
        /// </summary>
        IDorviRixOperationMessage[] OperationMessages
        {
            // Assigning this array changes what IsError and the message-formatting methods report.
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has error(s) in <see cref="OperationMessages"/>.
        /// </summary>
        bool IsError
        {
            // True when at least one entry in OperationMessages has its IsError flag set.
            get;
        }

        /// <summary>
        /// Gets the formatted <see cref="OperationMessages"/> with error flag is true.
        /// </summary>
        /// <param name="separator">The separator.</param>
        /// <returns>a string containing all error messages delimited by the specified separator.</returns>
        string ErrorMessages(string separator);

        /// <summary>
        /// Gets the formatted <see cref="OperationMessages"/> with error flag is false.
        /// </summary>
        /// <param name="separator">The separator.</param>
        /// <returns>a string containing the non error messages delimited by the specified separator.</returns>
        string NonErrorMessages(string separator);

        /// <summary>
        /// Gets the formatted <see cref="OperationMessages"/> for error and non error messages.
        /// </summary>
        /// <param name="separator">The seperator.</param>
        /// <returns>a string containing all <see cref="OperationMessages"/> messages delimited by the specified separator.</returns>
        string AllMessages(string separator);


        /// <summary>
        /// Indication if there is a Possibility of freezing of the Heat Exchanger
        /// </summary>
        bool IsPosibilityOfFreezing
        {
            // Settable so the calculator can store its freezing check on the result object.
            get;
            set;
        }

        /// <summary>
        /// Gets the result RHE casing configuration.
        /// </summary>
        IEldaRiaResultConfiguration ResultConfiguration
        {
            get;
            // The result configuration is kept apart from InputConfiguration, so the resolved
            // casing, wheel and drive can differ from what was requested.
            set;
        }

        /// <summary>
        /// Gets a configuration class containing price information of the Heat Exchanger.
        /// </summary>
        IDorviRixResultPriceInfo PriceInfo
        {
            get;
            // Do not confuse this with PriceConfiguration on the input side, which only carries
            // the price request.
            set;
        }
        /// <summary>
        /// Gets the loaded license informations.
        /// </summary>
        IDorviRixLicenseInfo LicenseInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the barometric pressure.
        /// </summary>
        /// <value>
        /// The barometric pressure.
        /// </value>
        PhysicalQuantity BarometricPressure
        {
            // Barometric pressure and height above sea level are both exposed, so keep them
            // consistent when setting either one by hand.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height above sea level.
        /// </summary>
        /// <value>
        /// The height above sea level.
        /// </value>
        PhysicalQuantity HeightAboveSeaLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Energy efficiency class of Heat recovery
        /// </summary>
        DorviRixEnergyEfficiencyClass EnergyEfficiencyClass
        {
            // Set by the calculation, together with EnergyEfficiency below.
            get;
            set;
        }

        /// <summary>
        /// Indicates the energy efficiency of Heat Recovery with calculated reverse pressure change and temperature efficiency.
        /// </summary>
        PhysicalQuantity EnergyEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// Total weight
        /// </summary>
        PhysicalQuantity TotalWeight
        {
            get;
            set;
        }

        /// <summary>
        /// EATR dry
        /// </summary>
        double EATR
        {
            // Plain double, not a PhysicalQuantity, so no unit travels with this value.
            get;
            set;
        }

        /// <summary>
        /// OACF
        /// </summary>
        double OACF
        {
            // Plain double, not a PhysicalQuantity, so no unit travels with this value.
            get;
            set;
        }

        /// <summary>
        /// η t,ODA
        /// </summary>
        PhysicalQuantity EN308TemperatureEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether complies with Erp - Lot 6
        /// </summary>
        bool CompliesWithErP2018
        {
            // Read-only because the value is derived from other results, not assigned.
            get;
        }

        #region Calculation results : Supply air side (of HER)

        /// <summary>
        /// Nominal airflow on supply air.
        /// </summary>
        PhysicalQuantity S_Airflow
        {
            // This redeclares S_Airflow from the input interface and hides it. A call through the
            // result type reaches this member and a call through the input type reaches the base
            // one, so an implementation should map both to the same value.
            get;
            set;
        }
        /// <summary>
        /// Actual airflow on supply air.
        /// </summary>
        PhysicalQuantity S_ActualAirflow
        {
            get;
            set;
        }
        /// <summary>
        /// Actual massflow on supply air.
        /// </summary>
        PhysicalQuantity S_Massflow
        {
            // Hides the input S_Massflow in the same way as S_Airflow.
            get;
            set;
        }
        /// <summary>
        /// Relative humidity on supply air.
        /// </summary>
        PhysicalQuantity S_RelativeHumidity
        {
            // Hides the input member of the same name, so implementations should keep both views
            // consistent.
            get;
            set;
        }
        /// <summary>
        /// Temperature on supply air.
        /// </summary>
        PhysicalQuantity S_Temperature
        {
            // Hides the input member of the same name, so implementations should keep both views
            // consistent.
            get;
            set;
        }
        /// <summary>
        /// Bypass of water content of supply air on the exit side.
        /// </summary>
        PhysicalQuantity S_BE_WaterContent
        {
            get;
            set;
        }
        /// <summary>
        /// Bypass of enthalpy of supply air on the exit side.
        /// </summary>
        PhysicalQuantity S_BE_Enthalpy
        {
            get;
            set;
        }

        #endregion

        #region Calculation results : Extract air side (of HER)

        /// <summary>
        /// Nominal airflow on return air.
        /// </summary>
        PhysicalQuantity E_Airflow
        {
            // Hides the input E_Airflow, so a call through the base interface reaches the other
            // declaration.
            get;
            set;
        }
        /// <summary>
        /// Actual airflow on return air.
        /// </summary>
        PhysicalQuantity E_ActualAirflow
        {
            get;
            set;
        }
        /// <summary>
        /// Actual massflow on return air.
        /// </summary>
        PhysicalQuantity E_Massflow
        {
            // Hides the input E_Massflow in the same way.
            get;
            set;
        }
        /// <summary>
        /// Relative humidity on return air.
        /// </summary>
        PhysicalQuantity E_RelativeHumidity
        {
            // Hides the input member of the same name, so implementations should keep both views
            // consistent.
            get;
            set;
        }
        /// <summary>
        /// Temperature on return air.
        /// </summary>
        PhysicalQuantity E_Temperature
        {
            // Hides the input member of the same name, so implementations should keep both views
            // consistent.
            get;
            set;
        }
        /// <summary>
        /// Bypass of water content of return air on the exit side.
        /// </summary>
        PhysicalQuantity E_BE_WaterContent
        {
            get;
            set;
        }
        /// <summary>
        /// Bypass of enthalpy of return air on the exit side.
        /// </summary>
        PhysicalQuantity E_BE_Enthalpy
        {
            get;
            set;
        }

        #endregion

        #region Calculation results : After the Heat Exchanger : Supply air side

        /// <summary>
        /// Actual airflow after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_ActualAirflow
        {
            get;
            set;
        }

        /// <summary>
        /// Actual massflow after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_Massflow
        {
            get;
            set;
        }
        /// <summary>
        /// Temperature after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_Temperature
        {
            get;
            set;
        }

        /// <summary>
        /// Water content after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_WaterContent
        {
            get;
            set;
        }

        /// <summary>
        /// Relative humidity after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_RelativeHumidity
        {
            get;
            set;
        }

        /// <summary>
        /// Enthalpy after the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_AE_Enthalpy
        {
            get;
            set;
        }

        /// <summary>
        /// Velocity on of the heat exchanger supply air side.
        /// </summary>
        PhysicalQuantity S_VelocityFace
        {
            get;
            set;
        }

        /// <summary>
        /// Nominal pressure drop on the supply air side.
        /// </summary>
        PhysicalQuantity S_PressureDrop
        {
            get;
            set;
        }

        /// <summary>
        /// The pressure drop on the supply air side with a percentage change of airflow achieved with the variation of rotation speed.
        /// </summary>
        PhysicalQuantity S_PressureDropActualAirflow
        {
            // Differs from S_PressureDrop when the airflow is changed through the rotation speed.
            get;
            set;
        }

        /// <summary>
        /// The quantity of condensation on the supply air side, dependent of air properties and temperature of the wheel.
        /// </summary>
        PhysicalQuantity S_Condensation
        {
            get;
            set;
        }

        /// <summary>
        /// The humidity efficiency (over care side) of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_HumidityEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The enthalpy efficiency (over care side) of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_EnthalpyEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The temperature efficiency (over care side) of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_TemperatureEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The latent heat exchange of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_HR_Latent
        {
            get;
            set;
        }

        /// <summary>
        /// The sensible heat exchange of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_HR_Sensible
        {
            get;
            set;
        }

        /// <summary>
        /// The total heat exchange of the heat exchanger on the supply air side.
        /// </summary>
        PhysicalQuantity S_HR_Total
        {
            get;
            set;
        }

        #endregion

        #region Calculation results : After the Heat Exchanger : Extract air side

        /// <summary>
        /// Actual airflow after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_ActualAirflow
        {
            get;
            set;
        }
        /// <summary>
        /// Actual massflow after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_Massflow
        {
            get;
            set;
        }
        /// <summary>
        /// Temperature after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_Temperature
        {
            get;
            set;
        }
        /// <summary>
        /// Water content after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_WaterContent
        {
            get;
            set;
        }
        /// <summary>
        /// Relative humidity after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_RelativeHumidity
        {
            get;
            set;
        }
        /// <summary>
        /// Enthalpy after the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_AE_Enthalpy
        {
            get;
            set;
        }

        /// <summary>
        /// Velocity on of the heat exchanger extract air side.
        /// </summary>
        PhysicalQuantity E_VelocityFace
        {
            get;
            set;
        }

        /// <summary>
        /// Nominal pressure drop on the extract air side.
        /// </summary>
        PhysicalQuantity E_PressureDrop
        {
            get;
            set;
        }

        /// <summary>
        /// The pressure drop on the extract air side with a percentage change of airflow achieved with the variation of rotation speed.
        /// </summary>
        PhysicalQuantity E_PressureDropActualAirflow
        {
            // Differs from E_PressureDrop when the airflow is changed through the rotation speed.
            get;
            set;
        }

        /// <summary>
        /// The quantity of condensation on the extract air side, dependent of air properties and temperature of the wheel.
        /// </summary>
        PhysicalQuantity E_Condensation
        {
            get;
            set;
        }

        /// <summary>
        /// The humidity efficiency (over care side) of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_HumidityEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The enthalpy efficiency (over care side) of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_EnthalpyEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The temperature efficiency (over care side) of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_TemperatureEfficiency
        {
            get;
            set;
        }

        /// <summary>
        /// The latent heat exchange of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_HR_Latent
        {
            get;
            set;
        }

        /// <summary>
        /// The sensible heat exchange of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_HR_Sensible
        {
            get;
            set;
        }

        /// <summary>
        /// The total heat exchange of the heat exchanger on the extract air side.
        /// </summary>
        PhysicalQuantity E_HR_Total
        {
            get;
            set;
        }

		#endregion

	}
}
