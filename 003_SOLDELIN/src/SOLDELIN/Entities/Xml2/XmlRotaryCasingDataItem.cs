/*
 * Holds one row of rotary casing data for a casing size: the flange width, prices for galvanized
 * steel and its options, weights for three of them, and a flag for each option saying whether it
 * is available. Each stored property is bound to an XML tag by its XmlPropertyDataContract
 * attribute, and the class-level attribute marks it as an entity collection item. All fields start
 * at 0 or false on a new instance.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
	/// <summary>
	/// The same "5.9" argument appears on XmlRotaryWheelWeightDataItem.
	/// </summary>
	[XmlEntityCollectionDataContract("5.9")]
	internal class XmlRotaryCasingDataItem
	{
		/// <summary>
		/// Edge length that CasingArea squares; the flange width is kept apart and never enters
		/// that area.
		/// </summary>
		private double _mnCasingSize;
		private double _mnFlangeWidth;

		//---
		private double _mnGalvanizedSteelPrice;
		private double _mnStainlessSteelPrice;
		private double _mnInsulationPrice;
		private double _mnPaintPrice;
		private double _mnStainlessSteelDrainTrayPrice;
		private double _mnDoubleSealingPrice;
		//---
		private double _mnGalvanizedSteelWeight;
		private double _mnStainlessSteelWeight;
		private double _mnInsulationWeight;
		//---
		private bool _mnGalvanizedSteelAvailability;
		private bool _mnStainlessSteelAvailability;
		private bool _mnInsulationAvailability;
		private bool _mnPaintAvailability;
		private bool _mnStainlessSteelDrainTrayAvailability;
		private bool _mnDoubleSealingAvailability;

		//---------------------------------------------------------------//
		// CONSTRUCTOR
		//---------------------------------------------------------------//

		public XmlRotaryCasingDataItem()
		{ }

		//---------------------------------------------------------------//
		// PROPERTIES
		//---------------------------------------------------------------//

		public double CasingArea
		{
			// Derived, not stored: the size squared, so a size of 0.6 gives 0.36 and an unset size
			// gives 0. It has no XmlPropertyDataContract tag and no setter, so it always tracks
			// CasingSize.
			get { return ( this.CasingSize * this.CasingSize ); }
		}

		[XmlPropertyDataContract("SIZE")]
		public double CasingSize
		{
			get { return _mnCasingSize; }
			set { this._mnCasingSize = value; }
		}

		[XmlPropertyDataContract("FLANGE-WIDTH")]
		public double FlangeWidth
		{
			get { return _mnFlangeWidth; }
			set { this._mnFlangeWidth = value; }
		}

		//---

		[XmlPropertyDataContract("CSG-GSM")]
		public double GalvanizedSteelPrice
		{
			get { return _mnGalvanizedSteelPrice; }
			set { this._mnGalvanizedSteelPrice = value; }
		}

		/// <summary>
		/// Price tags share the CSG-GSM stem; this stainless steel tag adds -SS, while the others
		/// add a single letter (I, P, D, L).
		/// </summary>
		[XmlPropertyDataContract("CSG-GSM-SS")]
		public double StainlessSteelPrice
		{
			get { return _mnStainlessSteelPrice; }
			set { this._mnStainlessSteelPrice = value; }
		}

		[XmlPropertyDataContract("CSG-GSMI")]
		public double InsulationPrice
		{
			get { return _mnInsulationPrice; }
			set { this._mnInsulationPrice = value; }
		}

		[XmlPropertyDataContract("CSG-GSMP")]
		public double PaintPrice
		{
			get { return _mnPaintPrice; }
			set { this._mnPaintPrice = value; }
		}

		[XmlPropertyDataContract("CSG-GSMD")]
		public double StainlessSteelDrainTrayPrice
		{
			get { return _mnStainlessSteelDrainTrayPrice; }
			set { this._mnStainlessSteelDrainTrayPrice = value; }
		}

		[XmlPropertyDataContract("CSG-GSML")]
		public double DoubleSealingPrice
		{
			get { return _mnDoubleSealingPrice; }
			set { this._mnDoubleSealingPrice = value; }
		}

		//---

		[XmlPropertyDataContract("CSG-GSM-WG")]
		public double GalvanizedSteelWeight
		{
			get { return _mnGalvanizedSteelWeight; }
			set { this._mnGalvanizedSteelWeight = value; }
		}

		/// <summary>
		/// Each weight tag is its price tag with -WG appended, so CSG-GSM-SS becomes CSG-GSM-SS-WG;
		/// paint, drain tray and double sealing have prices but no weights.
		/// </summary>
		[XmlPropertyDataContract("CSG-GSM-SS-WG")]
		public double StainlessSteelWeight
		{
			get { return _mnStainlessSteelWeight; }
			set { this._mnStainlessSteelWeight = value; }
		}

		[XmlPropertyDataContract("CSG-GSMI-WG")]
		public double InsulationWeight
		{
			get { return _mnInsulationWeight; }
			set { this._mnInsulationWeight = value; }
		}

		//---

		[XmlPropertyDataContract("CSG-GSM-AV")]
		public bool GalvanizedSteelAvailability
		{
			get { return _mnGalvanizedSteelAvailability; }
			set { this._mnGalvanizedSteelAvailability = value; }
		}

		[XmlPropertyDataContract("CSG-GSM-SS-AV")]
		public bool StainlessSteelAvailability
		{
			get { return _mnStainlessSteelAvailability; }
			set { this._mnStainlessSteelAvailability = value; }
		}

		[XmlPropertyDataContract("CSG-GSMI-AV")]
		public bool InsulationAvailability
		{
			get { return _mnInsulationAvailability; }
			set { this._mnInsulationAvailability = value; }
		}

		[XmlPropertyDataContract("CSG-GSMP-AV")]
		public bool PaintAvailability
		{
			get { return _mnPaintAvailability; }
			set { this._mnPaintAvailability = value; }
		}

		[XmlPropertyDataContract("CSG-GSMD-AV")]
		public bool StainlessSteelDrainTrayAvailability
		{
			get { return _mnStainlessSteelDrainTrayAvailability; }
			set { this._mnStainlessSteelDrainTrayAvailability = value; }
		}

		/// <summary>
		/// Each availability tag is its price tag with -AV appended, so CSG-GSML becomes
		/// CSG-GSML-AV; all six flags read false until set.
		/// </summary>
		[XmlPropertyDataContract("CSG-GSML-AV")]
		public bool DoubleSealingAvailability
		{
			get { return _mnDoubleSealingAvailability; }
			set { this._mnDoubleSealingAvailability = value; }
		}
	}
}
