/*
 * Carries a license file path and the license info passed with it to event handlers, both fixed at
 * construction in readonly fields. The constructor is internal, so only this assembly creates
 * instances. With no class interface, COM clients reach the data through
 * ILicenseFileUpdatedEventArgs.
 */
using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts.EventArgs;

namespace SOLDELIN.Entities.EventArgs
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("A7E3A929-032F-4044-8E08-0A154B7DD749"), Serializable()]
	public class LicenseFileUpdatedEventArgs : System.EventArgs, ILicenseFileUpdatedEventArgs
	{
		private readonly string _mFilePath;
		private readonly DorviRixLicenseInfo _mLicense;

		//---------------------------------------------------------------//
		// CONSTRUCTOR
		//---------------------------------------------------------------//

		internal LicenseFileUpdatedEventArgs(string filePath, DorviRixLicenseInfo data)
		{
			// No null check is made, so a null path or license is stored and returned as given.
			_mFilePath = filePath;
			_mLicense = data;
		}

		//---------------------------------------------------------------//
		// PROPERTIES
		//---------------------------------------------------------------//

		public string FilePath
		{ get { return this._mFilePath; } }

		public DorviRixLicenseInfo LicenseInfo
		{ get { return this._mLicense; } }
	}
}
