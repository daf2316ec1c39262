/*
 * Unit-aware form of the request data. It has the same exchanger options as ICounterflowInputData,
 * but measurable values are PhysicalQuantity objects and there are no massflow fields. It carries
 * no Guid or ComVisible attribute of its own, yet ICounterflowMResultData extends it, so result
 * types must also implement every member here.
 */
using NORLELIN.Enums;
using NORLELIN.Entities;
using FENLANIX.Component.PhysicalQuantities.Entities;
using System.Runtime.CompilerServices;

namespace NORLELIN.Abstracts.Entities
{
	public interface ICounterflowMInputData
	{
		#region Heat Exchanger Properties

		PhysicalQuantity Width { get; set; }

		MaterialType MaterialType { get; set; }

		PlatesDistance PlatesDistance { get; set; }

		Season Season { get; set; }

		string ModelName { get; set; }

		bool UseStandardAirflow { get; set; }

		bool IncludePlasticStripHandle { get; set; }

		bool IncludeInnerSealing { get; set; }

		bool IncludeAntibacterialTreatment { get; set; }

		#endregion

		NordeVexProjectInfo ProjectInfo { get; set; }

		NordeVexInputBypassConfiguration InputBypassConfiguration { get; set; }

		#region Supply Air

		PhysicalQuantity S_Airflow { get; set; }

		PhysicalQuantity S_Temperature { get; set; }

		PhysicalQuantity S_RelativeHumidity { get; set; }

		#endregion

		#region Exteract Air

		PhysicalQuantity E_Airflow { get; set; }

		PhysicalQuantity E_Temperature { get; set; }

		PhysicalQuantity E_RelativeHumidity { get; set; }

		#endregion
		
		#region Other Data

		PhysicalQuantity PressureDifference { get; set; }

		#endregion
	}
}
