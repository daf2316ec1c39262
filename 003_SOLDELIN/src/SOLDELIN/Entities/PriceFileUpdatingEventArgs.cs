using System.ComponentModel;
using System.Security.Permissions;

namespace SOLDELIN.Entities
{
	/// <summary>
	/// Event to signal that the Price File is being updated.
	/// </summary>
	[HostProtection(SecurityAction.LinkDemand, SharedState = true)]
	public class PriceFileUpdatingEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Gets the path to the price file that is being updated.
		/// </summary>
		/// <value>The path to the price file that is being updated.</value>
		public string FilePath { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PriceFileUpdatingEventArgs"/> class.
		/// </summary>
		/// <param name="filePath">The file path</param>
		public PriceFileUpdatingEventArgs(string filePath)
		{
			// The path is stored as given, and null is not rejected. Handlers can set Cancel,
			// inherited from CancelEventArgs, to stop the update.
			FilePath = filePath;
		}
	}
}
