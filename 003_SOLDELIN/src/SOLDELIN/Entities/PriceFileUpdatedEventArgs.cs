using System;

namespace SOLDELIN.Entities
{
	/// <summary>
	/// Event to signal that the Price File was updated.
	/// </summary>
	public class PriceFileUpdatedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Gets the path to the price file that has been updated.
		/// </summary>
		/// <value>The path to the price file that was updated.</value>
		public string FilePath { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PriceFileUpdatedEventArgs"/> class.
		/// </summary>
		public PriceFileUpdatedEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PriceFileUpdatedEventArgs"/> class.
		/// </summary>
		/// <param name="filePath">The path to the price file that was updated.</param>
		public PriceFileUpdatedEventArgs(string filePath)
		{
			FilePath = filePath;
		}
	}
}
