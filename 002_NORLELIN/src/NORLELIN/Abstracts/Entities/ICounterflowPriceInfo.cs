/*
 * Read-only total price, a bare double with no currency or unit attached.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("90712A42-3FA4-46B7-BA0A-1A7E0ECB2AC5"), ComVisible(true)]
	public interface ICounterflowPriceInfo
	{
		double TotalPrice { get; }
	}
}
