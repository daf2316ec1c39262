/*
 * Holds one record of plain double values: a wheel diameter and a grid of 75 values. The grid is
 * keyed by one of five two-letter prefixes (AL, GE, SR, ET, HY), one of five middle numbers (14,
 * 16, 17, 18, 20) and one of three trailing numbers (80, 200, 250). Each of the 76 properties is a
 * get/set pair over its own private field, with no validation, computation or links between
 * values. The attributes from this namespace tag the class and every property with a string name;
 * the class itself never reads those names.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
	/// <summary>
	/// The class-level contract attribute takes one string argument, unlike the property attributes
	/// below, whose strings follow the PREFIX-NUMBER-NUMBER pattern.
	/// </summary>
	[XmlEntityCollectionDataContract("5.9")]
	internal class XmlRotaryWheelBaseDataItem
	{
		/// <summary>
		/// The constructor does no work, so every field starts at the double default of 0.0. A
		/// value that was never assigned therefore reads as zero and can't be told apart from one
		/// set to zero on purpose.
		/// </summary>
		public XmlRotaryWheelBaseDataItem()
		{
		}

		/// <summary>
		/// WheelDiameter is the only property outside the prefix/number grid, and its contract name
		/// is written in upper case with a hyphen.
		/// </summary>
		[XmlPropertyDataContract("WHEEL-DIAMETER")]
		public double WheelDiameter
		{
			get { return _WheelDiameter; }
			// Any double is stored as given, including negative values, NaN and infinities; no
			// range check exists anywhere in the class.
			set { _WheelDiameter = value; }
		}

		/// <summary>
		/// The grid starts here. Each property name equals its contract string with hyphens turned
		/// into underscores, and its backing field is the same name with a leading underscore; for
		/// example AL_14_80 pairs with "AL-14-80" and _AL_14_80.
		/// </summary>
		[XmlPropertyDataContract("AL-14-80")]
		public double AL_14_80
		{
			get { return _AL_14_80; }
			set { _AL_14_80 = value; }
		}

		/// <summary>
		/// Within each prefix and middle number, the three properties always come in the order 80,
		/// 200, 250, and the fields further down keep that same order.
		/// </summary>
		[XmlPropertyDataContract("AL-14-200")]
		public double AL_14_200
		{
			get { return _AL_14_200; }
			set { _AL_14_200 = value; }
		}

		[XmlPropertyDataContract("AL-14-250")]
		public double AL_14_250
		{
			get { return _AL_14_250; }
			set { _AL_14_250 = value; }
		}

		/// <summary>
		/// For each prefix the middle numbers run 14, 16, 17, 18, then 20, so each prefix owns 5 ×
		/// 3 = 15 properties.
		/// </summary>
		[XmlPropertyDataContract("AL-16-80")]
		public double AL_16_80
		{
			get { return _AL_16_80; }
			set { _AL_16_80 = value; }
		}

		[XmlPropertyDataContract("AL-16-200")]
		public double AL_16_200
		{
			get { return _AL_16_200; }
			set { _AL_16_200 = value; }
		}

		[XmlPropertyDataContract("AL-16-250")]
		public double AL_16_250
		{
			get { return _AL_16_250; }
			set { _AL_16_250 = value; }
		}

		[XmlPropertyDataContract("AL-17-80")]
		public double AL_17_80
		{
			get { return _AL_17_80; }
			set { _AL_17_80 = value; }
		}

		[XmlPropertyDataContract("AL-17-200")]
		public double AL_17_200
		{
			get { return _AL_17_200; }
			set { _AL_17_200 = value; }
		}

		[XmlPropertyDataContract("AL-17-250")]
		public double AL_17_250
		{
			get { return _AL_17_250; }
			set { _AL_17_250 = value; }
		}

		[XmlPropertyDataContract("AL-18-80")]
		public double AL_18_80
		{
			get { return _AL_18_80; }
			set { _AL_18_80 = value; }
		}

		[XmlPropertyDataContract("AL-18-200")]
		public double AL_18_200
		{
			get { return _AL_18_200; }
			set { _AL_18_200 = value; }
		}

		[XmlPropertyDataContract("AL-18-250")]
		public double AL_18_250
		{
			get { return _AL_18_250; }
			set { _AL_18_250 = value; }
		}

		/// <summary>
		/// For the 20 group the contract string reads "AL-2-80" while the property and field carry
		/// 20. A search for "AL-20" in contract names finds nothing, and changing either spelling
		/// alters a different name than the other.
		/// </summary>
		[XmlPropertyDataContract("AL-2-80")]
		public double AL_20_80
		{
			get { return _AL_20_80; }
			set { _AL_20_80 = value; }
		}

		/// <summary>
		/// Same pattern as the row above: the contract says "AL-2-200" and the property says
		/// AL_20_200.
		/// </summary>
		[XmlPropertyDataContract("AL-2-200")]
		public double AL_20_200
		{
			get { return _AL_20_200; }
			set { _AL_20_200 = value; }
		}

		/// <summary>
		/// The contract string "AL-2-250" backs the property AL_20_250; this 2-versus-20 difference
		/// repeats for every prefix.
		/// </summary>
		[XmlPropertyDataContract("AL-2-250")]
		public double AL_20_250
		{
			get { return _AL_20_250; }
			set { _AL_20_250 = value; }
		}

		/// <summary>
		/// The GE block copies the AL layout exactly: 15 properties, the same number order, and the
		/// same pattern of contract names, fields and accessors.
		/// </summary>
		[XmlPropertyDataContract("GE-14-80")]
		public double GE_14_80
		{
			get { return _GE_14_80; }
			set { _GE_14_80 = value; }
		}

		[XmlPropertyDataContract("GE-14-200")]
		public double GE_14_200
		{
			get { return _GE_14_200; }
			set { _GE_14_200 = value; }
		}

		[XmlPropertyDataContract("GE-14-250")]
		public double GE_14_250
		{
			get { return _GE_14_250; }
			set { _GE_14_250 = value; }
		}

		[XmlPropertyDataContract("GE-16-80")]
		public double GE_16_80
		{
			get { return _GE_16_80; }
			set { _GE_16_80 = value; }
		}

		[XmlPropertyDataContract("GE-16-200")]
		public double GE_16_200
		{
			get { return _GE_16_200; }
			set { _GE_16_200 = value; }
		}

		[XmlPropertyDataContract("GE-16-250")]
		public double GE_16_250
		{
			get { return _GE_16_250; }
			set { _GE_16_250 = value; }
		}

		[XmlPropertyDataContract("GE-17-80")]
		public double GE_17_80
		{
			get { return _GE_17_80; }
			set { _GE_17_80 = value; }
		}

		[XmlPropertyDataContract("GE-17-200")]
		public double GE_17_200
		{
			get { return _GE_17_200; }
			set { _GE_17_200 = value; }
		}

		[XmlPropertyDataContract("GE-17-250")]
		public double GE_17_250
		{
			get { return _GE_17_250; }
			set { _GE_17_250 = value; }
		}

		[XmlPropertyDataContract("GE-18-80")]
		public double GE_18_80
		{
			get { return _GE_18_80; }
			set { _GE_18_80 = value; }
		}

		[XmlPropertyDataContract("GE-18-200")]
		public double GE_18_200
		{
			get { return _GE_18_200; }
			set { _GE_18_200 = value; }
		}

		[XmlPropertyDataContract("GE-18-250")]
		public double GE_18_250
		{
			get { return _GE_18_250; }
			set { _GE_18_250 = value; }
		}

		/// <summary>
		/// As in the AL block, the 20 properties under GE carry "2" in their contract strings
		/// ("GE-2-80", "GE-2-200", "GE-2-250").
		/// </summary>
		[XmlPropertyDataContract("GE-2-80")]
		public double GE_20_80
		{
			get { return _GE_20_80; }
			set { _GE_20_80 = value; }
		}

		[XmlPropertyDataContract("GE-2-200")]
		public double GE_20_200
		{
			get { return _GE_20_200; }
			set { _GE_20_200 = value; }
		}

		[XmlPropertyDataContract("GE-2-250")]
		public double GE_20_250
		{
			get { return _GE_20_250; }
			set { _GE_20_250 = value; }
		}

		/// <summary>
		/// The SR block follows the same fifteen-property layout as AL and GE.
		/// </summary>
		[XmlPropertyDataContract("SR-14-80")]
		public double SR_14_80
		{
			get { return _SR_14_80; }
			set { _SR_14_80 = value; }
		}

		[XmlPropertyDataContract("SR-14-200")]
		public double SR_14_200
		{
			get { return _SR_14_200; }
			set { _SR_14_200 = value; }
		}

		[XmlPropertyDataContract("SR-14-250")]
		public double SR_14_250
		{
			get { return _SR_14_250; }
			set { _SR_14_250 = value; }
		}

		[XmlPropertyDataContract("SR-16-80")]
		public double SR_16_80
		{
			get { return _SR_16_80; }
			set { _SR_16_80 = value; }
		}

		[XmlPropertyDataContract("SR-16-200")]
		public double SR_16_200
		{
			get { return _SR_16_200; }
			set { _SR_16_200 = value; }
		}

		[XmlPropertyDataContract("SR-16-250")]
		public double SR_16_250
		{
			get { return _SR_16_250; }
			set { _SR_16_250 = value; }
		}

		[XmlPropertyDataContract("SR-17-80")]
		public double SR_17_80
		{
			get { return _SR_17_80; }
			set { _SR_17_80 = value; }
		}

		[XmlPropertyDataContract("SR-17-200")]
		public double SR_17_200
		{
			get { return _SR_17_200; }
			set { _SR_17_200 = value; }
		}

		[XmlPropertyDataContract("SR-17-250")]
		public double SR_17_250
		{
			get { return _SR_17_250; }
			set { _SR_17_250 = value; }
		}

		[XmlPropertyDataContract("SR-18-80")]
		public double SR_18_80
		{
			get { return _SR_18_80; }
			set { _SR_18_80 = value; }
		}

		[XmlPropertyDataContract("SR-18-200")]
		public double SR_18_200
		{
			get { return _SR_18_200; }
			set { _SR_18_200 = value; }
		}

		[XmlPropertyDataContract("SR-18-250")]
		public double SR_18_250
		{
			get { return _SR_18_250; }
			set { _SR_18_250 = value; }
		}

		/// <summary>
		/// SR_20_80 is tagged "SR-2-80"; the 20 rows of every prefix share this shortened contract
		/// form.
		/// </summary>
		[XmlPropertyDataContract("SR-2-80")]
		public double SR_20_80
		{
			get { return _SR_20_80; }
			set { _SR_20_80 = value; }
		}

		[XmlPropertyDataContract("SR-2-200")]
		public double SR_20_200
		{
			get { return _SR_20_200; }
			set { _SR_20_200 = value; }
		}

		[XmlPropertyDataContract("SR-2-250")]
		public double SR_20_250
		{
			get { return _SR_20_250; }
			set { _SR_20_250 = value; }
		}

		/// <summary>
		/// The ET block repeats the same layout, with names built from the ET prefix.
		/// </summary>
		[XmlPropertyDataContract("ET-14-80")]
		public double ET_14_80
		{
			get { return _ET_14_80; }
			set { _ET_14_80 = value; }
		}

		[XmlPropertyDataContract("ET-14-200")]
		public double ET_14_200
		{
			get { return _ET_14_200; }
			set { _ET_14_200 = value; }
		}

		[XmlPropertyDataContract("ET-14-250")]
		public double ET_14_250
		{
			get { return _ET_14_250; }
			set { _ET_14_250 = value; }
		}

		[XmlPropertyDataContract("ET-16-80")]
		public double ET_16_80
		{
			get { return _ET_16_80; }
			set { _ET_16_80 = value; }
		}

		[XmlPropertyDataContract("ET-16-200")]
		public double ET_16_200
		{
			get { return _ET_16_200; }
			set { _ET_16_200 = value; }
		}

		[XmlPropertyDataContract("ET-16-250")]
		public double ET_16_250
		{
			get { return _ET_16_250; }
			set { _ET_16_250 = value; }
		}

		[XmlPropertyDataContract("ET-17-80")]
		public double ET_17_80
		{
			get { return _ET_17_80; }
			set { _ET_17_80 = value; }
		}

		[XmlPropertyDataContract("ET-17-200")]
		public double ET_17_200
		{
			get { return _ET_17_200; }
			set { _ET_17_200 = value; }
		}

		[XmlPropertyDataContract("ET-17-250")]
		public double ET_17_250
		{
			get { return _ET_17_250; }
			set { _ET_17_250 = value; }
		}

		[XmlPropertyDataContract("ET-18-80")]
		public double ET_18_80
		{
			get { return _ET_18_80; }
			set { _ET_18_80 = value; }
		}

		[XmlPropertyDataContract("ET-18-200")]
		public double ET_18_200
		{
			get { return _ET_18_200; }
			set { _ET_18_200 = value; }
		}

		[XmlPropertyDataContract("ET-18-250")]
		public double ET_18_250
		{
			get { return _ET_18_250; }
			set { _ET_18_250 = value; }
		}

		/// <summary>
		/// ET_20_80 through ET_20_250 use the contract strings "ET-2-80", "ET-2-200" and
		/// "ET-2-250".
		/// </summary>
		[XmlPropertyDataContract("ET-2-80")]
		public double ET_20_80
		{
			get { return _ET_20_80; }
			set { _ET_20_80 = value; }
		}

		[XmlPropertyDataContract("ET-2-200")]
		public double ET_20_200
		{
			get { return _ET_20_200; }
			set { _ET_20_200 = value; }
		}

		[XmlPropertyDataContract("ET-2-250")]
		public double ET_20_250
		{
			get { return _ET_20_250; }
			set { _ET_20_250 = value; }
		}

		/// <summary>
		/// HY is the fifth and last prefix block; its fifteen properties end the public surface of
		/// the class.
		/// </summary>
		[XmlPropertyDataContract("HY-14-80")]
		public double HY_14_80
		{
			get { return _HY_14_80; }
			set { _HY_14_80 = value; }
		}

		[XmlPropertyDataContract("HY-14-200")]
		public double HY_14_200
		{
			get { return _HY_14_200; }
			set { _HY_14_200 = value; }
		}

		[XmlPropertyDataContract("HY-14-250")]
		public double HY_14_250
		{
			get { return _HY_14_250; }
			set { _HY_14_250 = value; }
		}

		[XmlPropertyDataContract("HY-16-80")]
		public double HY_16_80
		{
			get { return _HY_16_80; }
			set { _HY_16_80 = value; }
		}

		[XmlPropertyDataContract("HY-16-200")]
		public double HY_16_200
		{
			get { return _HY_16_200; }
			set { _HY_16_200 = value; }
		}

		[XmlPropertyDataContract("HY-16-250")]
		public double HY_16_250
		{
			get { return _HY_16_250; }
			set { _HY_16_250 = value; }
		}

		[XmlPropertyDataContract("HY-17-80")]
		public double HY_17_80
		{
			get { return _HY_17_80; }
			set { _HY_17_80 = value; }
		}

		[XmlPropertyDataContract("HY-17-200")]
		public double HY_17_200
		{
			get { return _HY_17_200; }
			set { _HY_17_200 = value; }
		}

		[XmlPropertyDataContract("HY-17-250")]
		public double HY_17_250
		{
			get { return _HY_17_250; }
			set { _HY_17_250 = value; }
		}

		[XmlPropertyDataContract("HY-18-80")]
		public double HY_18_80
		{
			get { return _HY_18_80; }
			set { _HY_18_80 = value; }
		}

		[XmlPropertyDataContract("HY-18-200")]
		public double HY_18_200
		{
			get { return _HY_18_200; }
			set { _HY_18_200 = value; }
		}

		[XmlPropertyDataContract("HY-18-250")]
		public double HY_18_250
		{
			get { return _HY_18_250; }
			set { _HY_18_250 = value; }
		}

		/// <summary>
		/// The HY 20 rows keep the "2" contract form as well, so all fifteen 20-group properties
		/// across the five prefixes share it.
		/// </summary>
		[XmlPropertyDataContract("HY-2-80")]
		public double HY_20_80
		{
			get { return _HY_20_80; }
			set { _HY_20_80 = value; }
		}

		[XmlPropertyDataContract("HY-2-200")]
		public double HY_20_200
		{
			get { return _HY_20_200; }
			set { _HY_20_200 = value; }
		}

		[XmlPropertyDataContract("HY-2-250")]
		public double HY_20_250
		{
			get { return _HY_20_250; }
			set { _HY_20_250 = value; }
		}

		/// <summary>
		/// The backing fields follow, one per property, declared in the same order as the
		/// properties above. None of them is read or written anywhere except by its own accessor
		/// pair.
		/// </summary>
		private double _WheelDiameter;

		/// <summary>
		/// The first grid field; from here on each field name is the property name with a leading
		/// underscore.
		/// </summary>
		private double _AL_14_80;

		private double _AL_14_200;

		private double _AL_14_250;

		private double _AL_16_80;

		private double _AL_16_200;

		/// <summary>
		/// Each field is named after the property it backs; the property mapping depends on which
		/// field each accessor uses.
		/// </summary>
		private double _AL_16_250;

		/// <summary>
		/// The AL fields for 17, 18 and 20 continue the 80, 200, 250 ordering used by the
		/// properties.
		/// </summary>
		private double _AL_17_80;

		private double _AL_17_200;

		private double _AL_17_250;

		private double _AL_18_80;

		private double _AL_18_200;

		private double _AL_18_250;

		/// <summary>
		/// _AL_20_80 backs AL_20_80, whose contract string is "AL-2-80", so the field name and the
		/// contract string differ in the middle number.
		/// </summary>
		private double _AL_20_80;

		private double _AL_20_200;

		private double _AL_20_250;

		/// <summary>
		/// The GE fields start here and mirror the fifteen GE properties one to one.
		/// </summary>
		private double _GE_14_80;

		private double _GE_14_200;

		private double _GE_14_250;

		private double _GE_16_80;

		private double _GE_16_200;

		private double _GE_16_250;

		private double _GE_17_80;

		private double _GE_17_200;

		private double _GE_17_250;

		private double _GE_18_80;

		private double _GE_18_200;

		private double _GE_18_250;

		/// <summary>
		/// These three GE fields back the properties whose contract strings use "2" in place of 20.
		/// </summary>
		private double _GE_20_80;

		private double _GE_20_200;

		private double _GE_20_250;

		/// <summary>
		/// The SR fields start here, in the same order as the SR properties.
		/// </summary>
		private double _SR_14_80;

		private double _SR_14_200;

		private double _SR_14_250;

		private double _SR_16_80;

		private double _SR_16_200;

		private double _SR_16_250;

		private double _SR_17_80;

		private double _SR_17_200;

		private double _SR_17_250;

		private double _SR_18_80;

		private double _SR_18_200;

		private double _SR_18_250;

		private double _SR_20_80;

		private double _SR_20_200;

		private double _SR_20_250;

		/// <summary>
		/// The ET fields start here, again one per ET property.
		/// </summary>
		private double _ET_14_80;

		private double _ET_14_200;

		private double _ET_14_250;

		private double _ET_16_80;

		private double _ET_16_200;

		private double _ET_16_250;

		private double _ET_17_80;

		private double _ET_17_200;

		private double _ET_17_250;

		private double _ET_18_80;

		private double _ET_18_200;

		private double _ET_18_250;

		private double _ET_20_80;

		private double _ET_20_200;

		private double _ET_20_250;

		/// <summary>
		/// The HY fields start here; together with the fields above they make 76 backing fields in
		/// all, matching the 76 properties.
		/// </summary>
		private double _HY_14_80;

		private double _HY_14_200;

		private double _HY_14_250;

		private double _HY_16_80;

		private double _HY_16_200;

		private double _HY_16_250;

		private double _HY_17_80;

		private double _HY_17_200;

		private double _HY_17_250;

		private double _HY_18_80;

		private double _HY_18_200;

		private double _HY_18_250;

		private double _HY_20_80;

		private double _HY_20_200;

		/// <summary>
		/// _HY_20_250 is the last field and backs HY_20_250, whose contract string is "HY-2-250".
		/// </summary>
		private double _HY_20_250;
	}
}
