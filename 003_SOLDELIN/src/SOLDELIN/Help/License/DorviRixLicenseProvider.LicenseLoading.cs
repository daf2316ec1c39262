using System;
using System.Collections;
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
using SOLDELIN.Entities.EventArgs;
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
                    message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_CUSTOMER_EARLY_LICENSE_ACTIVATION,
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
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_WARNING_LICENSE_CUSTOMER_EXPIRES,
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
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_NULL,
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
                    message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_PARSER_VERSION,
                        new object[] {LicenseFileExtension});
                    return false;
                }


                if (minorPv == minorLv) continue;
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_PROTOCOL_VERSION,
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
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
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
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_TYPE_WRONG, new object[] { LicenseFileExtension });
                return false;
            }

            if (!xmlRootObject.IsDataValid)
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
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
                    message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
                    return null;
                }

                message = new DorviRixOperationMessage();
                xmlRootObject = new XmlRootObject(xDocument);
            }
            catch (Exception)
            {
                xmlRootObject = null;
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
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
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
                bytes = null;
            }

            return bytes;
        }


        /// <summary>
        /// Loads a licence and takes it in as the current one. The licence comes from the reader,
        /// from the file at path, or, when xmlObj is given, from that already parsed object, which
        /// skips reading and decrypting. Every licence then goes through the protocol version and
        /// validity checks. The licence is taken in before its validity is checked, because the
        /// checks tell a custom licence (a non-blank path) from the default one through the current
        /// licence; a custom licence that fails them is removed again by ValidateLicense. The update
        /// event is raised only when the validity checks pass. Returns the licence when it is still
        /// the current one, otherwise null.
        /// </summary>
        private XmlRotaryLicenseData LoadLicense(TextReader reader, out DorviRixOperationMessage message, string path, XmlRotaryLicenseData xmlObj)
        {
            var data = xmlObj;

            if (data == null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    var text = ReadLicenseFile(path, out message);
                    if (text == null)
                    {
                        return null;
                    }

                    reader = new StringReader(text);
                }

                data = ReadLicenseData(reader, out message);
                if (data == null)
                {
                    return null;
                }
            }

            if (!ValidateProtocolVersion(data, out message))
            {
                return null;
            }

            Path = path;
            CurrentLicense = data;

            if (ValidateLicense(data, out message))
            {
                InvokePriceFileUpdated(new LicenseFileUpdatedEventArgs(Path ?? string.Empty, new DorviRixLicenseInfo(CurrentLicense)));
            }

            return ReferenceEquals(_currentLicense, data) ? data : null;
        }

        /// <summary>
        /// Reads the licence file as text. A missing file, a file without the licence file
        /// extension or a read failure gives null and a message.
        /// </summary>
        private string ReadLicenseFile(string path, out DorviRixOperationMessage message)
        {
            if (!File.Exists(path))
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_NOT_FOUND);
                return null;
            }

            var extension = System.IO.Path.GetExtension(path);
            if (!LicenseFileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase))
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_WRONG_EXTENSION,
                    System.IO.Path.GetFileName(path), extension, LicenseFileExtension);
                return null;
            }

            try
            {
                message = new DorviRixOperationMessage();
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                message = new DorviRixOperationMessage(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the licence document: the root element is checked (parser version, licence type,
        /// checksum), its payload decrypted and decompressed, and the XML inside parsed. Any step
        /// that fails gives null and that step's message; an unexpected failure is reported as a
        /// damaged licence.
        /// </summary>
        private XmlRotaryLicenseData ReadLicenseData(TextReader reader, out DorviRixOperationMessage message)
        {
            try
            {
                XmlRootObject xmlRootObject;
                using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    xmlRootObject = GetXmlRootObject(xmlReader, out message);
                }

                if (xmlRootObject == null || !ValidateRootData(xmlRootObject, out message))
                {
                    return null;
                }

                var bytes = DecryptLicenseData(xmlRootObject, out message);
                if (bytes == null)
                {
                    return null;
                }

                var body = DecompressLicenseData(bytes, out message);
                if (body == null)
                {
                    return null;
                }

                return ParseLicenseData(body, out message);
            }
            catch (Exception)
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
                return null;
            }
        }

        /// <summary>
        /// Parses the decrypted licence XML into XmlRotaryLicenseData. Each element under the root
        /// is a section, matched by the XmlDataContract name of a section type. Within a section,
        /// an element named like one of the section's own XmlPropertyDataContract names sets that
        /// value, an element holding such elements sets each of them (a header), and any other
        /// element is one row of the section's collection, its child elements setting the row's
        /// properties by their XmlPropertyDataContract names. Values are read with the price file
        /// culture.
        /// </summary>
        private XmlRotaryLicenseData ParseLicenseData(string body, out DorviRixOperationMessage message)
        {
            XDocument document;
            using (var xmlReader = XmlReader.Create(new StringReader(body), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document = XDocument.Load(xmlReader);
            }

            var data = new XmlRotaryLicenseData();
            if (document.Root == null || !data.GetType().GetCustomAttributes(typeof(XmlProtocolDataContractAttribute), false).Any())
            {
                message = OperationMessages.FindMessage(DorviRixMessageCode.REC_ERROR_LICENSE_FILE_DAMAGED);
                return null;
            }

            var sections = new Dictionary<string, PropertyInfo>();
            foreach (var property in data.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var attribute = property.PropertyType.GetCustomAttributes(typeof(XmlDataContractAttribute), false).Cast<XmlDataContractAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    sections[attribute.Name] = property;
                }
            }

            foreach (var sectionElement in document.Root.Elements())
            {
                PropertyInfo sectionProperty;
                if (!sections.TryGetValue(sectionElement.Name.LocalName, out sectionProperty))
                {
                    continue;
                }

                var section = CreateInstanceOf(sectionProperty.PropertyType);
                sectionProperty.SetValue(data, section, null);

                var sectionValues = GetDataContractProperties(section.GetType());
                var collectionProperty = section.GetType().GetProperties().FirstOrDefault(DriveSelectors.Instance.HasXmlDataContract);
                var itemType = collectionProperty?.PropertyType.GetElementType();
                var items = itemType == null ? null : (IList)CreateInstanceOf(typeof(List<>).MakeGenericType(itemType));

                foreach (var element in sectionElement.Elements())
                {
                    if (sectionValues.ContainsKey(element.Name.LocalName))
                    {
                        SetDataContractValue(section, sectionValues, element);
                    }
                    else if (element.Elements().Any(e => sectionValues.ContainsKey(e.Name.LocalName)))
                    {
                        foreach (var value in element.Elements())
                        {
                            SetDataContractValue(section, sectionValues, value);
                        }
                    }
                    else if (items != null)
                    {
                        var item = CreateInstanceOf(itemType);
                        var itemValues = GetDataContractProperties(itemType);
                        foreach (var value in element.Elements())
                        {
                            SetDataContractValue(item, itemValues, value);
                        }

                        items.Add(item);
                    }
                }

                if (items != null)
                {
                    collectionProperty.SetValue(section, ConvertToArray(items, itemType), null);
                }
            }

            message = new DorviRixOperationMessage();
            return data;
        }

        /// <summary>
        /// Maps each XmlPropertyDataContract name of the type to its property.
        /// </summary>
        private static Dictionary<string, PropertyInfo> GetDataContractProperties(Type type)
        {
            var properties = new Dictionary<string, PropertyInfo>();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                foreach (var contract in property.GetCustomAttributes(typeof(XmlPropertyDataContract), false).Cast<XmlPropertyDataContract>())
                {
                    properties[contract.Name] = property;
                }
            }

            return properties;
        }

        /// <summary>
        /// Sets the property named by the element, converting its text with the price file
        /// culture; elements with no such writable property are ignored.
        /// </summary>
        private static void SetDataContractValue(object target, Dictionary<string, PropertyInfo> properties, XElement element)
        {
            PropertyInfo property;
            if (properties.TryGetValue(element.Name.LocalName, out property) && property.CanWrite)
            {
                property.SetValue(target, Convert.ChangeType(element.Value, property.PropertyType, EldaRiaConstants.RheFileCultureInfo), null);
            }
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
            // Price and weight start at zero, so the sums further down add only the motor drive's
            // own values.
            SetTotalPrice(data, 0d);
            data.SetWeight(0d);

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

            motorDrive = (SOLDELIN.Abstracts.IEldaRiaInputMotorDriveConfiguration)GetMotorDriveConfiguration(r.InputConfiguration);

            // Get motor drive data item
            motorDriveDataItem = GetMotorDriveDataItem(((SOLDELIN.Abstracts.IEldaRiaInputConfiguration)GetInputConfiguration(r)).Wheel, motorDrive);

            // Get motor drive component data item
            double wheelDiameter = ((SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration)GetWheelConfiguration(r.InputConfiguration)).WheelDiameter;
            SOLDELIN.Enums.DorviRixMotorDriveType motorDriveType = GetMotorDriveType(motorDrive);
            motorDriveComponent = GetMotorDriveComponentDataItem(wheelDiameter, motorDriveType.ToString(), (string)GetEnumProductCodePrefix(((SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration)GetWheelConfiguration(GetInputConfiguration(r))).WheelSurfaceType));

            // If either lookup finds nothing, a flagged entry is still returned with zero price
            // and a text naming the motor code, so the missing price data is shown instead of
            // hidden.
            if (motorDriveDataItem == null || motorDriveComponent == null)
            {
                data.SetDataMissing(true);
                SetLicenseText(data, string.Format("Can't find price data for motor code {0}.", GetMotorDriveType(motorDrive)));
                return data;
            }

            // The total is the drive item price plus the component price. For example, 120 and 35
            // give a total of 155.
            SetTotalPrice(data, data.GetPrice() + (GetMotorDriveItemPrice(motorDriveDataItem) + GetMotorDriveComponentsItemPrice(motorDriveComponent)));
            // The weight field is given the summed weight of the drive item and its components, not
            // a price.
            data.SetWeight(GetTotalWeight(data) + (GetMotorDriveItemWeight(motorDriveDataItem) + GetMotorDriveComponentsItemWeight(motorDriveComponent)));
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
