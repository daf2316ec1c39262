/*
 * Holds one PCF license record as mapped by the XML contract attributes: license text, a Base64
 * logo, validity dates, a sales contact and data items. IsExpired and IsNotBegin test the current
 * local time against the two dates.
 */
using SOLDELIN.Entities.Attributes.Xml;
using System;

namespace NORLELIN.Entities.Xml
{
    [XmlDataContract("PCF", "5.9")]
    internal class XmlPcfData : XmlBaseObject
    {
        /// <summary>
        /// License
        /// </summary>
        [XmlPropertyDataContract("License")]
        public string License { get; set; }

        /// <summary>
        /// HolderLogoBase64
        /// </summary>
        [XmlPropertyDataContract("HolderLogoBase64")]
        public string HolderLogoBase64 { get; set; }

        /// <summary>
        /// BeginDateTime
        /// </summary>
        [XmlPropertyDataContract("BeginDate")]
        public DateTime BeginDateTime { get; set; }

        /// <summary>
        /// EndDateTime
        /// </summary>
        [XmlPropertyDataContract("ExpiredDate")]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// SalesManager
        /// </summary>
        [XmlPropertyDataContract("SalesManager")]
        public string SalesManager { get; set; }

        /// <summary>
        /// SalesManagerEmail
        /// </summary>
        [XmlPropertyDataContract("SalesManagerEmail")]
        public string SalesManagerEmail { get; set; }

        /// <summary>
        /// DataItems
        /// </summary>
        [XmlPropertyCollectionDataContract]
        public XmlPcfDataItem[] DataItems { get; set; }

        /// <summary>
        /// True only strictly after EndDateTime; an unset EndDateTime stays DateTime.MinValue, so
        /// it then reads as expired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                return DateTime.Now > EndDateTime;
            }
        }

        /// <summary>
        /// True only strictly before BeginDateTime; an unset BeginDateTime stays DateTime.MinValue,
        /// so this is then false.
        /// </summary>
        public bool IsNotBegin
        {
            get
            {
                return DateTime.Now < BeginDateTime;
            }
        }
    }
}
