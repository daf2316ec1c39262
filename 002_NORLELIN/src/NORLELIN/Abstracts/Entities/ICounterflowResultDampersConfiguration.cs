/*
 * Read-only damper outcome with the same three members as ICounterflowInputDampersConfiguration,
 * but without setters.
 */
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("B54C7027-A1CC-4C21-AD46-F670A85754C1"), ComVisible(true)]
	public interface ICounterflowResultDampersConfiguration
	{
		DamperShaftPosition DamperShaftPosition { get; }

		DamperShaft DamperShaft { get; }

		bool IncludeReturnAirDamper { get; }
	}
}
