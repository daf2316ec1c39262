/*
 * Describes one calculation request as settable properties: exchanger options, project and bypass
 * objects, and supply and extract air states. Every measurable value here is a bare double with no
 * unit attached. ICounterflowMInputData carries the same fields as PhysicalQuantity values and has
 * no massflow entries.
 */
using NORLELIN.Entities;
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("688A2CE0-5547-4405-8165-9A7B44368F2B"), ComVisible(true)]
	public interface ICounterflowInputData
	{
		#region Heat Exchanger Properties

		double Width { get; set; }

		MaterialType MaterialType { get; set; }

		PlatesDistance PlatesDistance { get; set; }

		Season Season { get; set; }

		string ModelName { get; set; }

		bool UseStandardAirflow { get; set; }

		bool IncludePlasticStripHandle { get; set; }

		bool IncludeInnerSealing { get; set; }

		bool IncludeAntibacterialTreatment { get; set; }

		#endregion

		/// <summary>
		/// ProjectInfo and InputBypassConfiguration are typed as concrete NORLELIN.Entities classes
		/// rather than as interfaces from this namespace.
		/// </summary>
		NordeVexProjectInfo ProjectInfo { get; set; }

		NordeVexInputBypassConfiguration InputBypassConfiguration { get; set; }

		#region Supply Air/>

		double S_Airflow { get; set; }

		double S_Massflow { get; set; }

		double S_Temperature { get; set; }

		double S_RelativeHumidity { get; set; }

		#endregion

		#region Exteract Air

		double E_Airflow { get; set; }

		double E_Massflow { get; set; }

		double E_Temperature { get; set; }

		double E_RelativeHumidity { get; set; }

		#endregion
		
		#region Other Data

		double PressureDifference { get; set; }

		#endregion
	}
}
