/*
 * Settable damper choices reached through
 * ICounterflowInputBypassConfiguration.InputDampersConfiguration.
 * ICounterflowResultDampersConfiguration has the same three members, read-only.
 */
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	/// <summary>
	/// ICounterflowInputDampersConfiguration
	/// </summary>
	[Guid("C68D072A-5A6F-4857-8B84-F58ADD1958FC"), ComVisible(true)]
	public interface ICounterflowInputDampersConfiguration
	{
		DamperShaftPosition DamperShaftPosition { get; set; }

		DamperShaft DamperShaft { get; set; }

		bool IncludeReturnAirDamper { get; set; }
	}
}
