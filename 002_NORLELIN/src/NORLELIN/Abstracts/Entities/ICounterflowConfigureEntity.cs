using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	/// <summary>
	/// ICounterflowConfigureEntity
	/// </summary>
	[Guid("263127D8-CB87-4FFC-B9FF-A1835926481D"), ComVisible(false)]
	public interface ICounterflowConfigureEntity
	{
		/// <summary>
		/// GetDescriptionCode
		/// </summary>
		string GetDescriptionCode();
	}
}
