/*
 * Two settable strings, project name and customer, with no constraints expressed in the contract.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	/// <summary>
	/// Project Info Interface
	/// </summary>
	[Guid("08339526-F982-4FD4-85D5-02484FBBF5FA"), ComVisible(true)]
	public interface ICounterflowProjectInfo
	{
		string Name { get; set; }

		string Customer { get; set; }
	}
}
