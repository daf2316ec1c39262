/*
 * Read-only description of one exchanger model: identity, naming, allowed plate distances, and
 * minimum and maximum limits for width, tolerance and bypass width, plus capability flags.
 * Instances of this type are what ICounterflowModelsProvider.Models and
 * ICounterflowMResultData.Model hand out.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("36A59C13-1CC6-40D8-BA13-D6C0205C4007"), ComVisible(true)]
	public interface ICounterflowModel
	{
		Guid Guid { get; }

		string Prefix { get; }

		string Name { get; }

		string FullName { get; }

        string Alias { get; }

		int Number { get; }

        NORLELIN.Enums.PlatesDistance[] AvailablePlatesDistances { get; }

        ICounterflowModelDimensionsConfiguration DimensionsConfiguration { get; }

		/// <summary>
		/// BaseExchanger has the same type as this interface, so one model can refer to another.
		/// </summary>
		ICounterflowModel BaseExchanger { get; }

		PhysicalQuantity MaximumWidth { get; }

        PhysicalQuantity MinimumWidth { get; }

        PhysicalQuantity MinimumTolerance { get; }

        PhysicalQuantity MaximumTolerance { get; }

		PhysicalQuantity MinimumBypassWidth { get; }

        PhysicalQuantity MaximumBypassWidth { get; }

        bool CanBeEquippedDampers { get; }

        bool IsKombi { get; }

		/// <summary>
		/// IsQuarto
		/// </summary>
		bool IsQuarto { get; }

		bool IsHexa { get; }

		bool IsJumbo { get; }

        bool CanBeEquippedPlasticStripHandle { get; }
	}
}
