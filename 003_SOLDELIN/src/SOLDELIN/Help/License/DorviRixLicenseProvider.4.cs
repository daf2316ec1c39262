using System;
using System.Collections.Generic;
using System.IO;
using SOLDELIN.Abstracts;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Attributes.Xml;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using Reporting;
using RotaryHeatExchange.Messages;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        #region Private Methods

        /// <summary>
        ///     Validates the license data.
        /// </summary>
        /// <param name="data">The license data.</param>
        /// <param name="message">The message.</param>
        /// <returns>Flag whether the validation is successful or not.</returns>
        private bool ValidateLicense(XmlRotaryLicenseData data, out DorviRixOperationMessage message)
        {
            // Each check below runs only while no earlier check has set a message, so the first
            // failure found is the one reported.
            message = null;
            if (IsCustomLicenseLoaded)
            {
                // An early-activated custom licence is reported as not yet valid, using its begin
                // date. The price expiry checks further down are then skipped.
                if (data.WheelData.IsEarlyActivation)
                {
                    var date = GetBeginDateTime(GetWheelData2(data));
                    message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_LICENSE_NOT_YET_VALID,
                        new object[] {date.ToString()});
                }
            }

            // The same expiry test gives a different message for a custom licence than for the
            // default one, so the user can tell which licence has run out.
            if (message == null && IsCustomLicenseLoaded && IsPriceExpired(GetWheelData2(data)))
            {
                message = (DorviRixOperationMessage)FormatMessage(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EXPIRED);
            }

            if (message == null && !IsCustomLicenseLoaded && IsPriceExpired(GetWheelData2(data)))
            {
                message = (DorviRixOperationMessage)FormatMessage(DorviRixMessageCode.REC_ERROR_LICENSE_DEFAULT_EXPIRED);
            }

            // This is reached only when the licence has passed every check above. It still fails
            // validation, with a message that carries the remaining expiry time span.
            if (message == null && HasExpiry(GetWheelData2(data)))
            {
                var span = ((XmlRotaryWheelPriceData)GetWheelData2(data)).ExpireTimeSpan;
                message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_LICENSE_EXPIRE_DATE,
                    new object[] {span.ToString()});
            }

            // This runs whether or not a message was set. A custom licence that is expired or
            // early-activated is removed even after the first failure has been recorded.
            if (IsCustomLicenseLoaded)
            {
                if (((XmlRotaryWheelPriceData)GetWheelData2(data)).IsExpired || IsEarlyActivation(GetWheelData2(data)))
                {
                    Remove();
                }
            }

            return message == null;
        }


        /// <summary>
        /// Compares the version of each public or non-public root property marked with
        /// XmlDataContractAttribute against the contract version of its type. It returns at the
        /// first mismatch.
        /// </summary>
        private bool ValidateProtocolVersion(XmlRotaryLicenseData data, out DorviRixOperationMessage message)
        {
            if (data == null)
            {
                message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_NULL,
                    new object[] {"[XmlRotaryLicenseData->ValidateProtocolVersion]"});
                return false;
            }
            
            // Fetch the root object property

            var properties = data.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (var property in properties)
            {
                // Get the value for the root object
                var value = property.GetValue(data, null);
                // Properties that are null, have no contract attribute, are not XmlBaseObject, or
                // carry no version are skipped. A licence without any versioned root objects
                // therefore passes.
                if (value == null) continue;

                var attributes = property.PropertyType.GetCustomAttributes(typeof(XmlDataContractAttribute), false);
                var attribute = attributes.Cast<XmlDataContractAttribute>().FirstOrDefault();
                
                // Is one of the root objects is derived from XmlBaseObject
                if (attribute == null || !(value is XmlBaseObject obj)) continue;

                // The Version constructor throws if the contract version string is not in a
                // parsable format.
                var parserVersion = new Version((string)GetContractVersion(attribute));
                var majorPv = parserVersion.Major;
                var minorPv = parserVersion.Minor;

                if (obj.Version == null) continue;

                var majorLv = ((Version)GetBaseVersion(obj)).Major;
                var minorLv = ((Version)GetBaseVersion(obj)).Minor;

                if (majorPv != majorLv)
                {
                    message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION,
                        new object[] {LicenseFileExtension});
                    return false;
                }


                if (minorPv == minorLv) continue;
                message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_LICENSE_PROTOCOL_VERSION,
                    new object[] {LicenseFileExtension});
                return false;
            }

            // On success the message is a new empty instance rather than null, so callers get a
            // non-null message either way.
            message = new DorviRixOperationMessage();
            return true;
        }

        /// <summary>
        ///     Decompresses the license data.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="message">The message.</param>
        /// <returns>The license data as a string.</returns>
        private string DecompressLicenseData(byte[] bytes, out DorviRixOperationMessage message)
        {
            string body;

            // Any failure here, whether bad gzip data or a null byte array, is reported as a
            // damaged licence, and null is returned instead of a partial string.
            try
            {
                message = new DorviRixOperationMessage();
                body = null;

                using (var result = new MemoryStream())
                {
                    using (var stream = new MemoryStream(bytes))
                    {
                        using (var decompressionStream = new GZipStream(stream, CompressionMode.Decompress))
                        {
                            decompressionStream.CopyTo(result);
                        }
                    }
                    // After CopyTo the stream sits at its end, so it must be rewound before
                    // reading or the result would be an empty string.
                    result.Seek(0, SeekOrigin.Begin);
                    var streamReader = new StreamReader(result);
                    body = streamReader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                body = null;
                message = GetLicenseDamagedErrorCode();
            }

            return body;
        }

        /// <summary>
        /// Validates the root data.
        /// </summary>
        /// <param name="xmlRootObject">The XML root object.</param>
        /// <param name="message">The message.</param>
        /// <returns>Flag whether the validation is successful or not.</returns>
        private bool ValidateRootData(XmlRootObject xmlRootObject, out DorviRixOperationMessage message)
        {
            // A licence with no parser version skips the major version check. It is still checked
            // for licence type and data validity.
            if (xmlRootObject.ParserVersion != null)
            {
                var majorParserVersionInLicense = ((Version)GetParserVersion(xmlRootObject)).Major;
                // The major parser version is fixed here. A licence with any other major version
                // is rejected, while minor differences are allowed at this stage.
                var majorParserVersion = 5;

                if (majorParserVersion != majorParserVersionInLicense)
                {
                    message = (DorviRixOperationMessage)FormatMessage(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION);
                    return false;
                }
            }

            if (!LicenseType.Equals(xmlRootObject.LicenseType))
            {
                message = OperationMessages.GetMessage(DorviRixMessageCode.REC_ERROR_LICENSE_TYPE_WRONG, new object[] { LicenseFileExtension });
                return false;
            }

            if (!xmlRootObject.IsDataValid)
            {
                message = GetLicenseDamagedErrorCode();
                return false;
            }

            message = new DorviRixOperationMessage();
            return true;
        }

        /// <summary>
        /// Gets the XML root object.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="message">The message.</param>
        /// <returns>XmlRootObject.</returns>
        private XmlRootObject GetXmlRootObject(XmlReader reader, out DorviRixOperationMessage message)
        {
            XmlRootObject xmlRootObject;

            // Both load errors and a document with no root element are reported as a damaged
            // licence, with null returned.
            try
            {
                var xDocument = XDocument.Load(reader);

                if (xDocument.Root == null)
                {
                    message = GetLicenseDamagedErrorCode();
                    return null;
                }

                message = new DorviRixOperationMessage();
                xmlRootObject = new XmlRootObject(xDocument);
            }
            catch (Exception)
            {
                xmlRootObject = null;
                message = GetLicenseDamagedErrorCode();
            }

            return xmlRootObject;
        }

        /// <summary>
        /// Decrypts the license data.
        /// </summary>
        /// <param name="xmlRootObject">The XML root object.</param>
        /// <param name="message">The message.</param>
        /// <returns>Decrypted license data as byte array.</returns>
        private byte[] DecryptLicenseData(XmlRootObject xmlRootObject, out DorviRixOperationMessage message)
        {
            byte[] bytes;

            try
            {
                // The key comes from the key template in the file, with the two key chain values
                // filled in as arguments {0} and {1}, in B, A order. Swapping them changes the
                // key.
                var key = (string)ResolveKeyValue(string.Format((string)GetKeyTemplate(xmlRootObject),
                    GetKeyChainB(xmlRootObject), GetKeyChainA(xmlRootObject)));
                var decrypted = CombineKeys(GetEncryptedData(xmlRootObject), key);
                message = new DorviRixOperationMessage();
                bytes = (byte[])decrypted;
            }
            catch (Exception)
            {
                message = GetLicenseDamagedErrorCode();
                bytes = null;
            }

            return bytes;
        }


        /// <summary>
        /// Gets the motor drive data.
        /// </summary>
        /// <param name="r">The result.</param>
        /// <returns>The Motor drive data.</returns>
        private ReportBuffer GetMotorDriveData(IDorviRixMResultData r)
        {
            ReportBuffer data = null; SOLDELIN.Abstracts.IEldaRiaInputMotorDriveConfiguration motorDrive = null; SOLDELIN.Entities.Xml2.XmlRotaryMotorDriveComponentsDataItem motorDriveComponent = null; SOLDELIN.Enums.DorviRixCasingType casingType = default(SOLDELIN.Enums.DorviRixCasingType); SOLDELIN.Entities.Xml2.XmlRotaryMotorDriveDataItem motorDriveDataItem = null;

            data = new ReportBuffer();
            data.SetKind(ComponentKind.LicenseCellRange.MotorDrive);
            // Price and cost start at zero, so the sums further down add only the motor drive's
            // own values.
            SetTotalPrice(data, 0d);
            data.SetCost(0d);

            // Check casing configuration
            if (!GetIsCasing(GetInputConfiguration(r)))
            {
                return null;
            }

            // Exclude configurations without casing
            casingType = ((SOLDELIN.Abstracts.IEldaRiaInputConfiguration)GetInputConfiguration(r)).Casing.CasingType;
            if (casingType.Equals(SOLDELIN.Enums.DorviRixCasingType.WithoutCasing))
            {
                return null;
            }

            // Check motor drive
            if (!IsMotorDrive(GetInputConfiguration(r)))
            {
                return null;
            }

            motorDrive = (SOLDELIN.Abstracts.IEldaRiaInputMotorDriveConfiguration)GetMotorDrive2(r.InputConfiguration);

            // Get motor drive data item
            motorDriveDataItem = GetMotorDriveDataItem(((SOLDELIN.Abstracts.IEldaRiaInputConfiguration)GetInputConfiguration(r)).Wheel, motorDrive);

            // Get motor drive component data item
            double wheelDiameter = ((SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration)GetWheelConfiguration(r.InputConfiguration)).WheelDiameter;
            SOLDELIN.Enums.DorviRixMotorDriveType motorDriveType = GetMotorDriveType(motorDrive);
            motorDriveComponent = GetMotorDriveComponentDataItem(wheelDiameter, motorDriveType.ToString(), (string)GetEnumProductCodePrefix((System.Enum) ((SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration)GetWheelConfiguration(GetInputConfiguration(r))).WheelSurfaceType));

            // If either lookup finds nothing, a visible entry is still returned with zero price
            // and a text naming the motor code, so the missing price data is shown instead of
            // hidden.
            if (motorDriveDataItem == null || motorDriveComponent == null)
            {
                data.SetVisible(true);
                SetLicenseText(data, string.Format("Can't find price data for motor code {0}.", (object) GetMotorDriveType(motorDrive)));
                return data;
            }

            // The total is the drive item price plus the component price. For example, 120 and 35
            // give a total of 155.
            SetTotalPrice(data, data.GetPrice() + (GetMotorDriveItemPrice(motorDriveDataItem) + GetMotorDriveComponentsItemPrice(motorDriveComponent)));
            // The cost field is given the summed weight of the drive item and its components, not
            // a price.
            data.SetCost(GetTotalWeight(data) + (GetMotorDriveItemWeight(motorDriveDataItem) + GetMotorDriveComponentsItemWeight(motorDriveComponent)));
            SetWheelDataItem(data, motorDriveDataItem);
            data.AddItem(motorDriveComponent);
            return data;
        }

        #endregion

        #region Test Methods

        /// <summary>
        /// Exposes the motor drive lookup used by GetMotorDriveData, converted to an entity, for
        /// unit tests.
        /// </summary>
        internal SOLDELIN.Entities.EldaRiaMotorDrive GetMotorDrive(SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration wheel, SOLDELIN.Abstracts.IEldaRiaInputMotorDriveConfiguration motor)
        {
            var xmlMotorDrive = GetMotorDriveDataItem(wheel, motor);
            return ConvertXmlToEntityMotorDrive(xmlMotorDrive);
        }

        #endregion
    }
}
