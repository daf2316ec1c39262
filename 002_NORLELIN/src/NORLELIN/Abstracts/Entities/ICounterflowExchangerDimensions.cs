/*
 * Read-only, COM-visible size of a built exchanger. It extends ICounterflowModelDimensions with
 * depth, a second height, total width, a block count and an array of block widths.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("5AFBABDB-79E4-435E-89D0-09BF86E65D3D"), ComVisible(true)]
	public interface ICounterflowExchangerDimensions : ICounterflowModelDimensions
	{
		PhysicalQuantity Depth { get; }

		PhysicalQuantity Height2 { get; }

		PhysicalQuantity TotalWidth { get; }

		int BlocksCount { get; }

		PhysicalQuantity[] BlocksWidth { get; }
	}
}
