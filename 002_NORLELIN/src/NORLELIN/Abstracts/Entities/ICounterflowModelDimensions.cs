/*
 * Read-only outer and flange measurements of a model, each a PhysicalQuantity.
 * ICounterflowExchangerDimensions extends it with depth, block and total-width data.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("3729DD74-855B-49ED-B8A8-1A562C9B067E"), ComVisible(true)]
	public interface ICounterflowModelDimensions
	{
		PhysicalQuantity Width { get; }

		PhysicalQuantity Height { get; }

		PhysicalQuantity InnerWidth { get; }

		PhysicalQuantity Diagonal { get; }

		PhysicalQuantity FlangeWidth { get; }

		PhysicalQuantity FlangeHeight { get; }

		PhysicalQuantity CoverBorderWidth { get; }
	}
}
