using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opća informacija o sestavu upravlja se sljedećim
// setom atributa. Promijenite ove vrijednosti atributa kako biste izmijenili
// informaciju povezanu sa sestavom.

[assembly: InternalsVisibleTo("DORVIRIX.Test")]
[assembly: System.CLSCompliant(true)]

namespace SOLDELIN.Abstracts
{
	using System;
	using System.Runtime.InteropServices;

	using SOLDELIN.Entities;
	using SOLDELIN.Entities.Public;
	using SOLDELIN.Entities.Public.Input;
	using SOLDELIN.Entities.Public.Result;
	using SOLDELIN.Enums;

	using FENLANIX.Component.PhysicalQuantities.Abstract;

	/// <summary>
	/// DORVIRIX rotary recuperator project info.
	/// </summary>
	[ComVisible(true)]
	[GuidAttribute("046E34B5-C81D-428F-B5BD-B1DFD231D0B1")]
	public interface IEldaRiaProjectInfo
	{
		/// <summary>
		/// Gets or sets the project name.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the project customer.
		/// </summary>
		string Customer { get; set; }
	}
}
