/*
 * Holds the rotary license payload as plain objects whose properties are bound to XML element
 * names by attributes, all tagged with the "5.9" version string. XmlRotaryLicenseData groups the
 * casing, motor drive, settings, wheel price, wheel weight and sales margin sections, each held in
 * its own property. Most members are plain getter and setter pairs. XmlRotaryWheelPriceData is the
 * exception: it derives expiry and activation flags from its begin and end dates and the local
 * clock.
 */
using System;
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
	/// <summary>
	/// One motor drive row in a collection. The XML keys (DM-ID, DM-RPM and so on) are set in the
	/// attributes, separately from the property names, so renaming a property leaves its attribute
	/// key unchanged.
	/// </summary>
	[XmlEntityCollectionDataContract("5.9")]
	internal class XmlRotaryMotorDriveDataItem
	{
		private string id;

		private int number;

		private string name;

		private string code;

		private double price;

		private double weight;

		private double maxRpm;

		private double gearboxRatio;

		private double outputRpm;

		[XmlPropertyDataContract("DM-ID")]
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[XmlPropertyDataContract("NUMBER")]
		public int Number
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
			}
		}

		[XmlPropertyDataContract("DM-NAME")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[XmlPropertyDataContract("DM-CODE")]
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		[XmlPropertyDataContract("DM-PRICE")]
		public double Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		[XmlPropertyDataContract("DM-WEIGHT")]
		public double Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		[XmlPropertyDataContract("DM-RPM")]
		public double MaxRpm
		{
			get
			{
				return maxRpm;
			}
			set
			{
				maxRpm = value;
			}
		}

		/// <summary>
		/// GearboxRatio, MaxRpm and OutputRpm are stored independently, and nothing here computes
		/// or checks one from the others.
		/// </summary>
		[XmlPropertyDataContract("DM-GRB-RATIO")]
		public double GearboxRatio
		{
			get
			{
				return gearboxRatio;
			}
			set
			{
				gearboxRatio = value;
			}
		}

		[XmlPropertyDataContract("DM-OUTPUT-RPM")]
		public double OutputRpm
		{
			get
			{
				return outputRpm;
			}
			set
			{
				outputRpm = value;
			}
		}
	}

	/// <summary>
	/// Unlike the sections it aggregates, none of these properties carries an XML name attribute.
	/// Any section that was never assigned stays null, so callers must check before reading it.
	/// </summary>
	[XmlProtocolDataContract("5.9")]
	internal class XmlRotaryLicenseData
	{
		private XmlRotaryCasingData casingData;

		private XmlRotaryMotorDriveData motorDriveData;

		private XmlRotaryMotorDriveConfigurationData motorDriveConfiguration;

		private XmlRotaryMotorDriveComponentsData motorDriveComponents;

		private XmlRotarySettings rotarySettings;

		private XmlRotaryWheelPriceData wheelData;

		private XmlRotaryWheelWeightData wheelWeightData;

		private XmlRotaryWheelSalesMarginData salesMarginData;

		public XmlRotaryCasingData CasingData
		{
			get
			{
				return casingData;
			}
			set
			{
				casingData = value;
			}
		}

		public XmlRotaryMotorDriveData MotorDriveData
		{
			get
			{
				return motorDriveData;
			}
			set
			{
				motorDriveData = value;
			}
		}

		public XmlRotaryMotorDriveConfigurationData MotorDriveConfiguration
		{
			get
			{
				return motorDriveConfiguration;
			}
			set
			{
				motorDriveConfiguration = value;
			}
		}

		public XmlRotaryMotorDriveComponentsData MotorDriveComponents
		{
			get
			{
				return motorDriveComponents;
			}
			set
			{
				motorDriveComponents = value;
			}
		}

		public XmlRotarySettings RotarySettings
		{
			get
			{
				return rotarySettings;
			}
			set
			{
				rotarySettings = value;
			}
		}

		public XmlRotaryWheelPriceData WheelData
		{
			get
			{
				return wheelData;
			}
			set
			{
				wheelData = value;
			}
		}

		public XmlRotaryWheelWeightData WheelWeightData
		{
			get
			{
				return wheelWeightData;
			}
			set
			{
				wheelWeightData = value;
			}
		}

		public XmlRotaryWheelSalesMarginData SalesMarginData
		{
			get
			{
				return salesMarginData;
			}
			set
			{
				salesMarginData = value;
			}
		}
	}

	/// <summary>
	/// EnableResultEditor is kept as a string while the other switches are bools.
	/// LicenseDllMinVersion is also kept as a raw string and is never parsed or compared here.
	/// </summary>
	[XmlDataContract("RHE-SETTINGS", "5.9")]
	internal class XmlRotarySettings : XmlBaseObject
	{
		private string enableResultEditor;

		private bool enablePriceFileStorage;

		private bool allowToDisableLimits;

		private bool enableAdditionalFunctionality;

		private string licenseDllMinVersion;

		private bool isRhx;

		[XmlPropertyDataContract("EnableResultEditor")]
		public string EnableResultEditor
		{
			get
			{
				return enableResultEditor;
			}
			set
			{
				enableResultEditor = value;
			}
		}

		[XmlPropertyDataContract("EnablePriceFileStorage")]
		public bool EnablePriceFileStorage
		{
			get
			{
				return enablePriceFileStorage;
			}
			set
			{
				enablePriceFileStorage = value;
			}
		}

		[XmlPropertyDataContract("AllowToDisableLimits")]
		public bool AllowToDisableLimits
		{
			get
			{
				return allowToDisableLimits;
			}
			set
			{
				allowToDisableLimits = value;
			}
		}

		[XmlPropertyDataContract("EnableAdditionalFunctionality")]
		public bool EnableAdditionalFunctionality
		{
			get
			{
				return enableAdditionalFunctionality;
			}
			set
			{
				enableAdditionalFunctionality = value;
			}
		}

		[XmlPropertyDataContract("LicenseDllMinVersion")]
		public string LicenseDllMinVersion
		{
			get
			{
				return licenseDllMinVersion;
			}
			set
			{
				licenseDllMinVersion = value;
			}
		}

		[XmlPropertyDataContract("IsRhx")]
		public bool IsRhx
		{
			get
			{
				return isRhx;
			}
			set
			{
				isRhx = value;
			}
		}
	}

	[XmlDataContract("RHE-SALES-MARGIN", "5.9")]
	internal class XmlRotaryWheelSalesMarginData : XmlBaseObject
	{
		/// <summary>
		/// Stays null until assigned, so callers must handle a null array as well as an empty one.
		/// </summary>
		private XmlRotaryWheelSalesMarginDataItem[] dataItems;

		[XmlPropertyCollectionDataContract]
		public XmlRotaryWheelSalesMarginDataItem[] DataItems
		{
			get
			{
				return dataItems;
			}
			set
			{
				dataItems = value;
			}
		}
	}

	[XmlDataContract("RHE-WHEEL-PRICE", "5.9")]
	internal class XmlRotaryWheelPriceData : XmlBaseObject
	{
		private string license;

		/// <summary>
		/// Kept as encoded text and not decoded by this class.
		/// </summary>
		private string holderLogoBase64;

		private DateTime beginDateTime;

		private DateTime endDateTime;

		private string salesManager;

		private string salesManagerEmail;

		private XmlRotaryWheelPriceDataItem[] dataItems;

		/// <summary>
		/// Compares the full local time of day against EndDateTime. For an end of midnight on some
		/// day, the license counts as expired from the first tick after that midnight.
		/// </summary>
		public bool IsExpired
		{
			get
			{
				return DateTime.Now.CompareTo(EndDateTime) > 0;
			}
		}

		/// <summary>
		/// Only the calendar dates are compared, so any time on the begin day counts as active. The
		/// property returns true only on days strictly before it.
		/// </summary>
		public bool IsEarlyActivation
		{
			get
			{
				return DateTime.Now.Date.CompareTo(BeginDateTime.Date) < 0;
			}
		}

		/// <summary>
		/// Uses ExpireTimeSpan, which is measured from today's midnight rather than from now. A
		/// license ending at 15:00 today gives 15 hours, so IsExpires is true while IsExpired stays
		/// false until 15:00.
		/// </summary>
		public bool IsExpires
		{
			get
			{
				TimeSpan timeSpan = TimeSpan.FromDays(30.0);
				// True only for a remaining span in (0, 30 days]. An end 10 days after today's
				// midnight gives true. An end exactly at today's midnight gives 0 ticks and false.
				// An end 45 days away also gives false.
				if (TimeSpan.Compare(ExpireTimeSpan, timeSpan) <= 0)
				{
					return ExpireTimeSpan.Ticks > 0;
				}
				return false;
			}
		}

		[XmlPropertyDataContract("License")]
		public string License
		{
			get
			{
				return license;
			}
			set
			{
				license = value;
			}
		}

		[XmlPropertyDataContract("HolderLogoBase64")]
		public string HolderLogoBase64
		{
			get
			{
				return holderLogoBase64;
			}
			set
			{
				holderLogoBase64 = value;
			}
		}

		/// <summary>
		/// The XML keys BeginDate and ExpiredDate differ from the property names BeginDateTime and
		/// EndDateTime.
		/// </summary>
		[XmlPropertyDataContract("BeginDate")]
		public DateTime BeginDateTime
		{
			get
			{
				return beginDateTime;
			}
			set
			{
				beginDateTime = value;
			}
		}

		[XmlPropertyDataContract("ExpiredDate")]
		public DateTime EndDateTime
		{
			get
			{
				return endDateTime;
			}
			set
			{
				endDateTime = value;
			}
		}

		/// <summary>
		/// Becomes negative once EndDateTime falls before today's midnight, and it is recomputed
		/// from the clock on every read.
		/// </summary>
		public TimeSpan ExpireTimeSpan
		{
			get
			{
				return EndDateTime.Subtract(DateTime.Today);
			}
		}

		[XmlPropertyDataContract("SalesManager")]
		public string SalesManager
		{
			get
			{
				return salesManager;
			}
			set
			{
				salesManager = value;
			}
		}

		[XmlPropertyDataContract("SalesManagerEmail")]
		public string SalesManagerEmail
		{
			get
			{
				return salesManagerEmail;
			}
			set
			{
				salesManagerEmail = value;
			}
		}

		[XmlPropertyCollectionDataContract]
		public XmlRotaryWheelPriceDataItem[] DataItems
		{
			get
			{
				return dataItems;
			}
			set
			{
				dataItems = value;
			}
		}
	}
}
