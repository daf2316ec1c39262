namespace SOLDELIN.Abstracts
{
	using System;
	using System.Runtime.InteropServices;

	using SOLDELIN.Abstracts.Test;

	/// <summary>
	/// DORVIRIX calculation interface for unit tests.
	/// </summary>
	[ComVisible(false)]
	public interface IDorviRixCalculatorUnitTests : IDorviRixCalculator, IDisposable
	{
		/// <summary>
		/// Gets the FENLANIX.Component.License.IntuLicense.License unit tests.
		/// </summary>
		IDorviRixLicenceProviderUnitTests LicenseProviderUnitTests { get; }
	}
}
