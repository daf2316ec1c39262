/*
 * Describes a finished calculation. It inherits every request member from ICounterflowMInputData
 * and adds model properties, license, price, dimension and bypass results, and air states before
 * and after heat exchange for both streams. Almost all members are settable PhysicalQuantity
 * values. IncludeDampers, IncludeBypass and Model are get-only, so callers cannot assign them
 * through this interface.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("4A42E7D0-2A9B-404C-B173-DAA8F3308A8C"), ComVisible(true)]
	public interface ICounterflowMResultData : ICounterflowMInputData
	{
		#region Model's Properties

		string DescriptionCode { get; set; }

		PhysicalQuantity PlatesDistanceValue { get; set; }

		PhysicalQuantity BarometricPressure { get; set; }

		PhysicalQuantity HeightAboveSeaLevel { get; set; }

		PhysicalQuantity TotalWeight { get; set; }

		EnergyEfficiencyClass EnergyEfficiencyClass { get; set; }

		PhysicalQuantity EnergyEfficiency { get; set; }

		bool IncludeDampers { get; }

		bool IncludeBypass { get; }

		bool IsPosibilityOfFreezing { get; set; }
		#endregion

		#region Results Properties

		/// <summary>
		/// Links the result to an ICounterflowModel, whose MinimumWidth and MaximumWidth can be
		/// compared with the inherited Width.
		/// </summary>
		ICounterflowModel Model { get; }

		ICounterflowLicenseInfo License { get; set; }

		ICounterflowPriceInfo PriceInfo { get; set; }

		ICounterflowExchangerDimensions HeatExchangerDimensions { get; set; }

		ICounterflowResultBypassConfiguration ResultBypassConfiguration { get; set; }

		#region Supply Air

		/// <summary>
		/// The Supply Air region has two halves: IS_ members are named BeforeHeatExchange and OS_
		/// members AfterHeatExchange. Only the IS_ half has a StandardAirflow entry.
		/// </summary>
		PhysicalQuantity IS_StandardAirflow { get; set; }

		PhysicalQuantity IS_ActualAirflow { get; set; }

		PhysicalQuantity IS_Massflow { get; set; }

		PhysicalQuantity IS_TemperatureBeforeHeatExchange { get; set; }

		PhysicalQuantity IS_WaterContentBeforeHeatExchange { get; set; }

		PhysicalQuantity IS_RelativeHumidityBeforeHeatExchange { get; set; }

		PhysicalQuantity IS_EnthalpyBeforeHeatExchange { get; set; }

		PhysicalQuantity OS_ActualAirflow { get; set; }

		PhysicalQuantity OS_Massflow { get; set; }

		PhysicalQuantity OS_TemperatureAfterHeatExchange { get; set; }

		PhysicalQuantity OS_WaterContentAfterHeatExchange { get; set; }

		PhysicalQuantity OS_RelativeHumidityAfterHeatExchange { get; set; }

		PhysicalQuantity OS_EnthalpyAfterHeatExchange { get; set; }

		#endregion

		#region Exhaust Air

		/// <summary>
		/// Exhaust Air follows the supply layout, with IE_ before and OE_ after, and again
		/// StandardAirflow appears only on the IE_ side.
		/// </summary>
		PhysicalQuantity IE_StandardAirflow { get; set; }

		PhysicalQuantity IE_ActualAirflow { get; set; }

		PhysicalQuantity IE_Massflow { get; set; }

		PhysicalQuantity IE_TemperatureBeforeHeatExchange { get; set; }

		PhysicalQuantity IE_WaterContentBeforeHeatExchange { get; set; }

		PhysicalQuantity IE_RelativeHumidityBeforeHeatExchange { get; set; }

		PhysicalQuantity IE_EnthalpyBeforeHeatExchange { get; set; }

		PhysicalQuantity OE_ActualAirflow { get; set; }

		PhysicalQuantity OE_Massflow { get; set; }

		PhysicalQuantity OE_TemperatureAfterHeatExchange { get; set; }

		PhysicalQuantity OE_WaterContentAfterHeatExchange { get; set; }

		PhysicalQuantity OE_RelativeHumidityAfterHeatExchange { get; set; }

		PhysicalQuantity OE_EnthalpyAfterHeatExchange { get; set; }

		#endregion

		#region Data Supply

		/// <summary>
		/// DS_ and DE_ each hold the same six figures, with dry and wet variants side by side. The
		/// two Condensation members sit at the end of the Data Extract region but cover both
		/// prefixes.
		/// </summary>
		PhysicalQuantity DS_VelocityFace { get; set; }

		PhysicalQuantity DS_PressureDrop { get; set; }

		PhysicalQuantity DS_ExchangeEfficiencyDry { get; set; }

		PhysicalQuantity DS_ExchangeEfficiencyWet { get; set; }

		PhysicalQuantity DS_HeatRecoveryDry { get; set; }

		PhysicalQuantity DS_HeatRecoveryWet { get; set; }

		#endregion

		#region Data Extract

		PhysicalQuantity DE_VelocityFace { get; set; }

		PhysicalQuantity DE_PressureDrop { get; set; }

		PhysicalQuantity DE_ExchangeEfficiencyDry { get; set; }

		PhysicalQuantity DE_ExchangeEfficiencyWet { get; set; }

		PhysicalQuantity DE_HeatRecoveryDry { get; set; }

		PhysicalQuantity DE_HeatRecoveryWet { get; set; }

		PhysicalQuantity DS_Condensation { get; set; }

		PhysicalQuantity DE_Condensation { get; set; }

		#endregion

		#endregion
	}
}
