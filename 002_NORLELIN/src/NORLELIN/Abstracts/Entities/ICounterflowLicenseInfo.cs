/*
 * Read-only license details for COM callers: holder, sales contact and validity dates. HolderLogo,
 * a System.Drawing Image, is hidden from COM, while the byte-array and Base64 string members stay
 * visible.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;

namespace NORLELIN.Abstracts.Entities
{
	[ComVisible(true), Guid("50F131C9-D7B3-469C-926B-F98EDDE55C3E")]
	public interface ICounterflowLicenseInfo
	{
		int LicenseRevision { get; }

		string LicenseHolder { get; }

		string SalesManager { get; }

		string SalesManagerEmail { get; }

		DateTime Begin { get; }

		DateTime Expired { get; }

		bool IsExpired { get; }

		[ComVisible(false)]
		Image HolderLogo { get; }

		byte[] HolderLogoAsByteArray { get; }

		string HolderLogoAsBase64 { get; }
	}
}
