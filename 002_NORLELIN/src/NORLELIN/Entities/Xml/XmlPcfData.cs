using System;

namespace NORLELIN.Entities.Xml
{
    [Attributes.Xml.XmlDataContract("PCF", "5.9")]
    internal class XmlPcfData : XmlBaseObject
    {
        /// <summary>
        /// License
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("License")]
        public string License { get; set; }

        /// <summary>
        /// HolderLogoBase64
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("HolderLogoBase64")]
        public string HolderLogoBase64 { get; set; }

        /// <summary>
        /// BeginDateTime
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("BeginDate")]
        public DateTime BeginDateTime { get; set; }

        /// <summary>
        /// EndDateTime
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("ExpiredDate")]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// SalesManager
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("SalesManager")]
        public string SalesManager { get; set; }

        /// <summary>
        /// SalesManagerEmail
        /// </summary>
        [Attributes.Xml.XmlPropertyDataContract("SalesManagerEmail")]
        public string SalesManagerEmail { get; set; }

        /// <summary>
        /// DataItems
        /// </summary>
        [Attributes.Xml.XmlPropertyCollectionDataContract]
        public XmlPcfDataItem[] DataItems { get; set; }

        public bool IsExpired
        {
            get
            {
                return DateTime.Now > EndDateTime;
            }
        }

        public bool IsNotBegin
        {
            get
            {
                return DateTime.Now < BeginDateTime;
            }
        }
    }
}
