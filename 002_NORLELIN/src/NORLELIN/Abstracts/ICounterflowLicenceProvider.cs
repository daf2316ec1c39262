using NORLELIN.Entities;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts
{
	/// <summary>
	/// ICounterflowLicenceProvider
	/// </summary>
	[Guid("51A80CFA-2CCE-4C58-A0E6-193E5A331A85"), ComVisible(true)]
	public interface ICounterflowLicenceProvider
	{
		/// <summary>
		/// This is raised when the installed license file is replaced or removed.
		/// </summary>
		event LicenseFileUpdatedEventHandler OnLicenseFileUpdated;

		/// <returns>
		/// Path of installed license file.
		/// </returns>
		string Path { get; }

		/// <returns>
		/// True if license is activated.
		/// </returns>
		bool IsLoaded { get; }

		/// <summary>
		/// The extension expected for license files, for use when filtering file pickers.
		/// </summary>
		string LicenseFileExtension { get; }

		/// <param name="path">
		/// License file path.
		/// </param>
		/// <returns>
		/// License if File exists and is loaded; otherwise NULL.
		/// </returns>
		NordeVexLicenseInfo Load(string path, out NordeVexOperationMessage message);
		
		/// <returns>
		/// License if File exists and is loaded; otherwise NULL.
		/// </returns>
		NordeVexLicenseInfo Get(out NordeVexOperationMessage message);
		
		/// <summary>
		/// Removes the installed license, after which IsLoaded is expected to report false.
		/// </summary>
		void Remove();
	}
}
