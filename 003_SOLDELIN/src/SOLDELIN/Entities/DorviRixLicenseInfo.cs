using System;
using System.Drawing;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities.Xml2;

namespace SOLDELIN.Entities
{
	/// <summary>
	/// Licensing information of the wheel pricing database file
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8771DD89-A842-4C4B-BA49-D1109F964D09")]
	[ComVisible(true)]
	public class DorviRixLicenseInfo : IDorviRixLicenseInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DorviRixLicenseInfo" /> class.
		/// </summary>
		/// <param name="licenseData">The license data.</param>
		internal DorviRixLicenseInfo(XmlRotaryLicenseData licenseData)
		{
			// A null argument, or one without wheel data, leaves every property at its default:
			// null strings and logo, DateTime.MinValue and a revision of 0. With Expired at
			// MinValue, IsExpired then reads true.
			if (licenseData == null || licenseData.WheelData == null)
			{
				return;
			}

			LicenseHolder = licenseData.WheelData.License;
			Begin = licenseData.WheelData.BeginDateTime;
			Expired = licenseData.WheelData.EndDateTime;
			// The logo is decoded from Base64 text held in the licence data. The cast requires
			// that the decoded image is a Bitmap.
			HolderLogo = (Bitmap) Imaging.BitmapLoader.Base64ToBitmap(licenseData.WheelData.HolderLogoBase64);
			SalesManager = licenseData.WheelData.SalesManager;
			LicenseRevision = licenseData.WheelData.LicenseRevision;
			SalesManagerEmail = licenseData.WheelData.SalesManagerEmail;
		}

		/// <summary>
		/// Gets the license revision.
		/// </summary>
		/// <value>The license revision.</value>
		public int LicenseRevision { get; }

		/// <summary>
		/// Gets the license holder.
		/// </summary>
		/// <value>The license holder.</value>
		public string LicenseHolder { get; }

		/// <summary>
		/// Gets the begin.
		/// </summary>
		/// <value>The begin.</value>
		public DateTime Begin { get; }

		/// <summary>
		/// Gets the expired.
		/// </summary>
		/// <value>The expired.</value>
		public DateTime Expired { get; }

		/// <summary>
		/// Gets a value indicating whether this license is expired.
		/// </summary>
		/// <value><c>true</c> if this instance is expired; otherwise, <c>false</c>.</value>
		public bool IsExpired
		{
			// This compares local time against the stored end date, so the result depends on the
			// clock and time zone of the running machine.
			get { return DateTime.Now > Expired; }
		}

		/// <summary>
		/// Gets the holder logo.
		/// </summary>
		/// <value>The holder logo.</value>
		public Bitmap HolderLogo { get; }

		/// <summary>
		/// Gets the sales manager.
		/// </summary>
		/// <value>The sales manager.</value>
		public string SalesManager { get; }

		/// <summary>
		/// Gets the sales manager email.
		/// </summary>
		/// <value>The sales manager email.</value>
		public string SalesManagerEmail { get; }
	}
}
