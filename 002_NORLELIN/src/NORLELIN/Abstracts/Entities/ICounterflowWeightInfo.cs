/*
 * Exposes one read-only total weight as a PhysicalQuantity, like the settable TotalWeight on
 * ICounterflowMResultData.
 */
using FENLANIX.Component.PhysicalQuantities.Entities;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
    [Guid("0EDD300D-AF4C-4966-9FDC-BF3FAA8EE4B5"), ComVisible(true)]
    public interface ICounterflowWeightInfo
	{
        PhysicalQuantity TotalWeight { get; }
	}
}
