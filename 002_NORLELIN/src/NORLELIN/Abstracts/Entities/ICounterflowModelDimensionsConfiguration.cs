/*
 * Holds one read-only flag for a model's dimensions configuration.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("8AE6A353-99A6-4735-8CB8-8AD8524A811C"), ComVisible(true)]
	public interface ICounterflowModelDimensionsConfiguration
	{
		bool IsMotorBracket { get; }
	}
}
