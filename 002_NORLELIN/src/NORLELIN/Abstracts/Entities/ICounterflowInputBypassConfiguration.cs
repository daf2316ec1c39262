/*
 * Holds the bypass choices a caller sets before a calculation. Width is a plain double, and a
 * nested damper configuration hangs off it.
 */
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("EC86FEE6-FD4D-4BC0-AEB7-F295EB6B1B72"), ComVisible(true)]
	public interface ICounterflowInputBypassConfiguration
	{
		double InitialWidth { get; set; }

		BypassType Type { get; set; }

		BypassPosition Position { get; set; }

		bool IsFixed { get; set; }

		ICounterflowInputDampersConfiguration InputDampersConfiguration { get; set; }
	}
}
