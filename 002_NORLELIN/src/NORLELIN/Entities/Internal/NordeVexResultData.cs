using NORLELIN.Enums;
using CounterflowBypass;
using Counterflow.Models;
using Pricing;
using NORLELIN.Dimensions;

namespace NORLELIN.Entities.Internal
{
    /// <summary>
    /// Internal representation of calculation result data
    /// </summary>
    internal class NordeVexResultData : NordeVexInputData
    {
        /// <summary>
        /// Gets or sets the description code.
        /// </summary>
        /// <value>
        /// The description code.
        /// </value>
        public string DescriptionCode { get; set; }

        /// <summary>
        /// Gets or sets the height above sea level.
        /// </summary>
        /// <value>
        /// The height above sea level.
        /// </value>
        public double HeightAboveSeaLevel { get; set; }

        /// <summary>
        /// Gets or sets the plates distance value.
        /// </summary>
        /// <value>
        /// The plates distance value.
        /// </value>
        public double PlatesDistanceValue { get; set; }

        /// <summary>
        /// Internal property
        /// </summary>
        private double  _BarometricPressure { get; set; }
        /// <summary>
        /// Gets or sets the Barometric pressure.
        /// </summary>
        /// <value>
        /// The Barometric pressure.
        /// </value>
        public double BarometricPressure { get { return _BarometricPressure; } set { _BarometricPressure = value; } }

        /// <summary>
        /// Internal property
        /// </summary>
        private EnergyEfficiencyClass _EnergyEfficiencyClass { get; set; }
        /// <summary>
        /// Gets or sets the energy efficiency class.
        /// </summary>
        /// <value>
        /// The energy efficiency class.
        /// </value>
        public EnergyEfficiencyClass EnergyEfficiencyClass{ get { return _EnergyEfficiencyClass; } set { _EnergyEfficiencyClass = value; } }

        /// <summary>
        /// Gets or sets the energy efficiency.
        /// </summary>
        /// <value>
        /// The energy efficiency.
        /// </value>
        public double EnergyEfficiency { get; set; }

        /// <summary>
        /// Gets or sets the total weight.
        /// </summary>
        /// <value>
        /// The total weight.
        /// </value>
        public double TotalWeight { get; set; }

        /// <summary>
        /// Internal property
        /// </summary>
        private CounterflowPriceInfo _PriceInfo { get; set; }
        /// <summary>
        /// Gets or sets the price information.
        /// </summary>
        /// <value>
        /// The price information.
        /// </value>
        public CounterflowPriceInfo PriceInfo { get { return _PriceInfo; } set { _PriceInfo = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is posibility of freezing.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is posibility of freezing; otherwise, <c>false</c>.
        /// </value>
        public bool IsPosibilityOfFreezing { get; set; }

        /// <summary>
        /// The license information.
        /// </summary>
        NordeVexLicenseInfo _License;

        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        /// <value>
        /// The license.
        /// </value>
        public NordeVexLicenseInfo License { get { return _License; } set { _License = value; } }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public CounterflowModel Model { get { return GetExtraInput(); } internal set { SetExtraInput(value); } }

        /// <summary>
        /// Gets or sets the heat exchanger dimensions.
        /// </summary>
        /// <value>
        /// The heat exchanger dimensions.
        /// </value>
        public CounterflowDimensions HeatExchangerDimensions { get; set; }

        /// <summary>
        /// Internal property
        /// </summary>
        private CounterflowBypassConfiguration _ResultBypassConfiguration { get; set; }
        /// <summary>
        /// Gets or sets the result bypass configuration.
        /// </summary>
        /// <value>
        /// The result bypass configuration.
        /// </value>
        public CounterflowBypassConfiguration ResultBypassConfiguration { get { return _ResultBypassConfiguration; } set { _ResultBypassConfiguration = value; } }

        /// <summary>
        /// Gets or sets the incomming supply standart airflow.
        /// </summary>
        /// <value>
        /// The incomming supply standart airflow.
        /// </value>
        public double IS_StandardAirflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply actual airflow.
        /// </summary>
        /// <value>
        /// The incomming supply actual airflow.
        /// </value>
        public double IS_ActualAirflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply massflow.
        /// </summary>
        /// <value>
        /// The incomming supply massflow.
        /// </value>
        public double IS_Massflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply temperature before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming supply temperature before heat exchange.
        /// </value>
        public double IS_TemperatureBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply water content before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming supply water content before heat exchange.
        /// </value>
        public double IS_WaterContentBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply relative humidity before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming supply relative humidity before heat exchange.
        /// </value>
        public double IS_RelativeHumidityBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming supply enthalpy before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming supply enthalpy before heat exchange.
        /// </value>
        public double IS_EnthalpyBeforeHeatExchange { get; set; }

        /// <summary>
        /// Gets or sets the outgoing supply actual airflow.
        /// </summary>
        /// <value>
        /// The outgoing supply actual airflow.
        /// </value>
        public double OS_ActualAirflow { get; set; }
        /// <summary>
        /// Gets or sets the outgoing supply massflow.
        /// </summary>
        /// <value>
        /// The outgoing supply massflow.
        /// </value>
        public double OS_Massflow { get; set; }
        /// <summary>
        /// Gets or sets the outgoing supply temperature after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing supply temperature after heat exchange.
        /// </value>
        public double OS_TemperatureAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing supply water content after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing supply water content after heat exchange.
        /// </value>
        public double OS_WaterContentAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing supply relative humidity after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing supply relative humidity after heat exchange.
        /// </value>
        public double OS_RelativeHumidityAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing supply enthalpy after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing supply enthalpy after heat exchange.
        /// </value>
        public double OS_EnthalpyAfterHeatExchange { get; set; }

        /// <summary>
        /// Gets or sets the incomming extract airflow.
        /// </summary>
        /// <value>
        /// The incomming extract airflow.
        /// </value>
        public double IE_StandardAirflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract actual airflow.
        /// </summary>
        /// <value>
        /// The incomming extract actual airflow.
        /// </value>
        public double IE_ActualAirflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract massflow.
        /// </summary>
        /// <value>
        /// The incomming extract massflow.
        /// </value>
        public double IE_Massflow { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract temperature before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming extract temperature before heat exchange.
        /// </value>
        public double IE_TemperatureBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract water content before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming extract water content before heat exchange.
        /// </value>
        public double IE_WaterContentBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract relative humidity before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming extract relative humidity before heat exchange.
        /// </value>
        public double IE_RelativeHumidityBeforeHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the incomming extract enthalpy before heat exchange.
        /// </summary>
        /// <value>
        /// The incomming extract enthalpy before heat exchange.
        /// </value>
        public double IE_EnthalpyBeforeHeatExchange { get; set; }

        /// <summary>
        /// Gets or sets the outgoing extract actual airflow.
        /// </summary>
        /// <value>
        /// The outgoing extract actual airflow.
        /// </value>
        public double OE_ActualAirflow { get; set; }
        /// <summary>
        /// Gets or sets the outgoing extract massflow.
        /// </summary>
        /// <value>
        /// The outgoing extract massflow.
        /// </value>
        public double OE_Massflow { get; set; }
        /// <summary>
        /// Gets or sets the outgoing extract temperature after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing extract temperature after heat exchange.
        /// </value>
        public double OE_TemperatureAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing extract water content after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing extract water content after heat exchange.
        /// </value>
        public double OE_WaterContentAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing extract relative humidity after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing extract relative humidity after heat exchange.
        /// </value>
        public double OE_RelativeHumidityAfterHeatExchange { get; set; }
        /// <summary>
        /// Gets or sets the outgoing extract enthalpy after heat exchange.
        /// </summary>
        /// <value>
        /// The outgoing extract enthalpy after heat exchange.
        /// </value>
        public double OE_EnthalpyAfterHeatExchange { get; set; }

        /// <summary>
        /// Gets or sets the dry supply velocity face.
        /// </summary>
        /// <value>
        /// The dry supply velocity face.
        /// </value>
        public double DS_VelocityFace { get; set; }
        /// <summary>
        /// Gets or sets the dry supply pressure drop.
        /// </summary>
        /// <value>
        /// The dry supply pressure drop.
        /// </value>
        public double DS_PressureDrop { get; set; }
        /// <summary>
        /// Gets or sets the dry supply exchange efficiency dry.
        /// </summary>
        /// <value>
        /// The dry supply exchange efficiency dry.
        /// </value>
        public double DS_ExchangeEfficiencyDry { get; set; }
        /// <summary>
        /// Gets or sets the dry supply exchange efficiency wet.
        /// </summary>
        /// <value>
        /// The dry supply exchange efficiency wet.
        /// </value>
        public double DS_ExchangeEfficiencyWet { get; set; }
        /// <summary>
        /// Gets or sets the dry supply heat recovery dry.
        /// </summary>
        /// <value>
        /// The dry supply heat recovery dry.
        /// </value>
        public double DS_HeatRecoveryDry { get; set; }
        /// <summary>
        /// Gets or sets the dry supply heat recovery wet.
        /// </summary>
        /// <value>
        /// The dry supply heat recovery wet.
        /// </value>
        public double DS_HeatRecoveryWet { get; set; }

        /// <summary>
        /// Gets or sets the dry extract velocity face.
        /// </summary>
        /// <value>
        /// The dry extract velocity face.
        /// </value>
        public double DE_VelocityFace { get; set; }
        /// <summary>
        /// Gets or sets the dry extract pressure drop.
        /// </summary>
        /// <value>
        /// The dry extract pressure drop.
        /// </value>
        public double DE_PressureDrop { get; set; }
        /// <summary>
        /// Gets or sets the dry extract exchange efficiency dry.
        /// </summary>
        /// <value>
        /// The dry extract exchange efficiency dry.
        /// </value>
        public double DE_ExchangeEfficiencyDry { get; set; }
        /// <summary>
        /// Gets or sets the dry extract exchange efficiency wet.
        /// </summary>
        /// <value>
        /// The dry extract exchange efficiency wet.
        /// </value>
        public double DE_ExchangeEfficiencyWet { get; set; }
        /// <summary>
        /// Gets or sets the dry extract heat recovery dry.
        /// </summary>
        /// <value>
        /// The dry extract heat recovery dry.
        /// </value>
        public double DE_HeatRecoveryDry { get; set; }
        /// <summary>
        /// Gets or sets the dry extract heat recovery wet.
        /// </summary>
        /// <value>
        /// The dry extract heat recovery wet.
        /// </value>
        public double DE_HeatRecoveryWet { get; set; }

        /// <summary>
        /// Gets or sets the dry supply condensation.
        /// </summary>
        /// <value>
        /// The dry supply condensation.
        /// </value>
        public double DS_Condensation { get; set; }
        /// <summary>
        /// Gets or sets the dry extract condensation.
        /// </summary>
        /// <value>
        /// The dry extract condensation.
        /// </value>
        public double DE_Condensation { get; set; }
    }
}
