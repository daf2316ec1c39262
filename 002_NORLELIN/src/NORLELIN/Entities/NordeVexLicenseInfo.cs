using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities.Xml;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Class containing the information of the licence.
    /// </summary>
    [ComVisible(true)]
    [Guid("8771DD89-A842-4C4B-BA49-D1109F964D09")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class NordeVexLicenseInfo : FENLANIXBaseEntity, ICounterflowLicenseInfo
    {
        #region Fields

        private readonly int _licenseRevision;
        private readonly string _licenseHolder;
        private readonly DateTime _begin;
        private readonly DateTime _expire;
        private readonly string _holderLogo;
        private readonly string _salesManager;
        private readonly string _salesManagerEmail;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="licenseData">Container of the license's data.</param>
        internal NordeVexLicenseInfo(XmlLicenseData licenseData)
        {
            // With no data the object is still built, leaving the holder and logo null, the
            // revision 0 and both dates DateTime.MinValue, so IsExpired then reads true and
            // IsNotBegin false.
            if (licenseData == null)
                return;

            if (licenseData.PcfData == null)
                return;

            // All fields are readonly and set only here, so the licence details never change after
            // construction.
            _licenseHolder =        licenseData.PcfData.License;
            _begin =                licenseData.PcfData.BeginDateTime;
            _expire =               licenseData.PcfData.EndDateTime;
            _holderLogo =           licenseData.PcfData.HolderLogoBase64;
            _licenseRevision =      licenseData.PcfData.LicenseRevision;
            _salesManager =         licenseData.PcfData.SalesManager;
            _salesManagerEmail =    licenseData.PcfData.SalesManagerEmail;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Version de la licencia.
        /// </summary>
        public int LicenseRevision
        {
            get
            {
                return _licenseRevision;
            }
        }

        /// <summary>
        /// Propiedario de la licencia.
        /// </summary>
        public string LicenseHolder
        {
            get
            {
                return _licenseHolder;
            }
        }

        /// <summary>
        /// Fecha de inicio de la licencia.
        /// </summary>
        public DateTime Begin
        {
            get
            {
                return _begin;
            }
        }

        /// <summary>
        /// Fecha de caducidad de la licencia.
        /// </summary>
        public DateTime Expired
        {
            get
            {
                return _expire;
            }
        }

        /// <summary>
        /// Fecha actual mayor que la fecha de caducidad.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // Compares against local time, and the check is strictly later, so the licence is
                // still valid at the exact expiry instant.
                return (DateTime.Now > Expired);
            }
        }

        /// <summary>
        /// Get whether the license has begun or not.
        /// </summary>
        public bool IsNotBegin
        {
            get
            {
                // Strictly earlier, so the licence counts as begun at the exact begin instant.
                return (DateTime.Now < Begin);
            }
        }

        /// <summary>
        /// Logo del propietario de la licencia.
        /// </summary>
        [ComVisible(false)]
        public Image HolderLogo
        {
            get
            {
                // Null or empty text gives no image instead of an attempt to decode it.
                if (!string.IsNullOrEmpty(HolderLogoAsBase64))
                    return Imaging.BitmapLoader.Base64ToBitmap(HolderLogoAsBase64);

                return null;
            }
        }

        /// <summary>
        /// Logo del propietario de la licencia.
        /// </summary>
        public byte[] HolderLogoAsByteArray
        {
            get
            {
                // Each read of HolderLogo decodes the base64 text again, so this getter builds
                // more than one Image per call.
                if (HolderLogo == null)
                    return null;

                using (MemoryStream ms = new MemoryStream())
                {
                    // Saves in the image's own RawFormat, so the bytes keep the stored logo's
                    // format instead of being re-encoded as another one.
                    HolderLogo.Save(ms, HolderLogo.RawFormat);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Logo del propietario de la licencia en base64.
        /// </summary>
        public string HolderLogoAsBase64
        {
            get
            {
                return _holderLogo;
            }
        }

        /// <summary>
        /// Gestor de la venta de la licencia.
        /// </summary>
        public string SalesManager
        {
            get
            {
                return _salesManager;
            }
        }

        /// <summary>
        /// E-mail del gestor de venta de la licencia.
        /// </summary>
        public string SalesManagerEmail
        {
            get
            {
                return _salesManagerEmail;
            }
        }

        #endregion
    }
}
