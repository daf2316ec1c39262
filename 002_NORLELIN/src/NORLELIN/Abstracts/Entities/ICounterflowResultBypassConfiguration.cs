/*
 * Read-only bypass outcome: width and pressure drop as PhysicalQuantity values, plus type,
 * position, a fixed flag and damper results. Through ICounterflowConfigureEntity it also provides
 * GetDescriptionCode.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("71395C53-D437-4922-92EC-C388F1BABB53"), ComVisible(true)]
	public interface ICounterflowResultBypassConfiguration : ICounterflowConfigureEntity
	{
		PhysicalQuantity Width { get; }

		PhysicalQuantity PressureDrop { get; }

		BypassType Type { get; }

		BypassPosition Position { get; }

		bool IsFixed { get; }

		ICounterflowResultDampersConfiguration ResultDamperConfiguration { get; }
	}
}
