using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
	/// <summary>
	/// Each instance is one row of the product data file's collection "5.9"; each property maps to
	/// the element named in its attribute, so those tag strings, not the C# property names, decide
	/// what is read and written.
	/// </summary>
	[XmlEntityCollectionDataContract("5.9")]
	internal class XmlRotaryWheelBaseDataItem
	{
		/// <summary>
		/// A public parameterless constructor lets the serializer create an empty item before it
		/// fills the properties; every value starts at 0.0 until set.
		/// </summary>
		public XmlRotaryWheelBaseDataItem()
		{
		}

		/// <summary>
		/// Stored on its own, with no link to the sized values below; nothing here checks that the
		/// diameter agrees with the size part of any tag.
		/// </summary>
		[XmlPropertyDataContract("WHEEL-DIAMETER")]
		public double WheelDiameter
		{
			// Plain field access with no range check: negative values, NaN and infinities are kept
			// as given.
			get { return ef; }
			set { ef = value; }
		}

		/// <summary>
		/// Tag layout is family-size-speed, so "AL-14-80" is the AL value at size 14 and speed 80;
		/// a new entry must keep that order and exact spelling to be found in the file.
		/// </summary>
		[XmlPropertyDataContract("AL-14-80")]
		public double AL_14_80
		{
			// Every sized property is a direct get and set on its own field; none is derived from
			// another, so changing one never changes the rest.
			get { return eg; }
			set { eg = value; }
		}

		[XmlPropertyDataContract("AL-14-200")]
		public double AL_14_200
		{
			get { return eh; }
			set { eh = value; }
		}

		[XmlPropertyDataContract("AL-14-250")]
		public double AL_14_250
		{
			get { return ei; }
			set { ei = value; }
		}

		[XmlPropertyDataContract("AL-16-80")]
		public double AL_16_80
		{
			get { return ej; }
			set { ej = value; }
		}

		[XmlPropertyDataContract("AL-16-200")]
		public double AL_16_200
		{
			get { return ek; }
			set { ek = value; }
		}

		[XmlPropertyDataContract("AL-16-250")]
		public double AL_16_250
		{
			get { return em; }
			set { em = value; }
		}

		[XmlPropertyDataContract("AL-17-80")]
		public double AL_17_80
		{
			get { return en; }
			set { en = value; }
		}

		[XmlPropertyDataContract("AL-17-200")]
		public double AL_17_200
		{
			get { return eo; }
			set { eo = value; }
		}

		[XmlPropertyDataContract("AL-17-250")]
		public double AL_17_250
		{
			get { return ep; }
			set { ep = value; }
		}

		[XmlPropertyDataContract("AL-18-80")]
		public double AL_18_80
		{
			get { return eq; }
			set { eq = value; }
		}

		[XmlPropertyDataContract("AL-18-200")]
		public double AL_18_200
		{
			get { return er; }
			set { er = value; }
		}

		[XmlPropertyDataContract("AL-18-250")]
		public double AL_18_250
		{
			get { return es; }
			set { es = value; }
		}

		/// <summary>
		/// The tag drops the zero ("AL-2-80") while the property says AL_20_80; the tag must match
		/// the file as it stands, so keep the mismatch when renaming either side.
		/// </summary>
		[XmlPropertyDataContract("AL-2-80")]
		public double AL_20_80
		{
			get { return et; }
			set { et = value; }
		}

		/// <summary>
		/// Same short tag form as AL-2-80; the property name alone does not give the file tag for
		/// the 20 size.
		/// </summary>
		[XmlPropertyDataContract("AL-2-200")]
		public double AL_20_200
		{
			get { return eu; }
			set { eu = value; }
		}

		/// <summary>
		/// Last AL entry; all five families (AL, GE, SR, ET, HY) repeat the same grid of sizes 14,
		/// 16, 17, 18, 2 against speeds 80, 200, 250, fifteen values each.
		/// </summary>
		[XmlPropertyDataContract("AL-2-250")]
		public double AL_20_250
		{
			get { return ev; }
			set { ev = value; }
		}

		/// <summary>
		/// GE starts the second block of fifteen; its sizes and speeds follow the AL block one for
		/// one.
		/// </summary>
		[XmlPropertyDataContract("GE-14-80")]
		public double GE_14_80
		{
			get { return ew; }
			set { ew = value; }
		}

		[XmlPropertyDataContract("GE-14-200")]
		public double GE_14_200
		{
			get { return ex; }
			set { ex = value; }
		}

		[XmlPropertyDataContract("GE-14-250")]
		public double GE_14_250
		{
			get { return ey; }
			set { ey = value; }
		}

		[XmlPropertyDataContract("GE-16-80")]
		public double GE_16_80
		{
			get { return ez; }
			set { ez = value; }
		}

		[XmlPropertyDataContract("GE-16-200")]
		public double GE_16_200
		{
			get { return fa; }
			set { fa = value; }
		}

		[XmlPropertyDataContract("GE-16-250")]
		public double GE_16_250
		{
			get { return fb; }
			set { fb = value; }
		}

		[XmlPropertyDataContract("GE-17-80")]
		public double GE_17_80
		{
			get { return fc; }
			set { fc = value; }
		}

		[XmlPropertyDataContract("GE-17-200")]
		public double GE_17_200
		{
			get { return fd; }
			set { fd = value; }
		}

		[XmlPropertyDataContract("GE-17-250")]
		public double GE_17_250
		{
			get { return fe; }
			set { fe = value; }
		}

		[XmlPropertyDataContract("GE-18-80")]
		public double GE_18_80
		{
			get { return ff; }
			set { ff = value; }
		}

		[XmlPropertyDataContract("GE-18-200")]
		public double GE_18_200
		{
			get { return fg; }
			set { fg = value; }
		}

		[XmlPropertyDataContract("GE-18-250")]
		public double GE_18_250
		{
			get { return fh; }
			set { fh = value; }
		}

		/// <summary>
		/// GE also writes the 20 size as "2" in the tag; a search for "GE-20" in data files finds
		/// nothing.
		/// </summary>
		[XmlPropertyDataContract("GE-2-80")]
		public double GE_20_80
		{
			get { return fi; }
			set { fi = value; }
		}

		[XmlPropertyDataContract("GE-2-200")]
		public double GE_20_200
		{
			get { return fj; }
			set { fj = value; }
		}

		[XmlPropertyDataContract("GE-2-250")]
		public double GE_20_250
		{
			get { return fk; }
			set { fk = value; }
		}

		/// <summary>
		/// SR block: same fifteen size and speed pairs as AL and GE.
		/// </summary>
		[XmlPropertyDataContract("SR-14-80")]
		public double SR_14_80
		{
			get { return fl; }
			set { fl = value; }
		}

		[XmlPropertyDataContract("SR-14-200")]
		public double SR_14_200
		{
			get { return fm; }
			set { fm = value; }
		}

		[XmlPropertyDataContract("SR-14-250")]
		public double SR_14_250
		{
			get { return fn; }
			set { fn = value; }
		}

		[XmlPropertyDataContract("SR-16-80")]
		public double SR_16_80
		{
			get { return fo; }
			set { fo = value; }
		}

		[XmlPropertyDataContract("SR-16-200")]
		public double SR_16_200
		{
			get { return fp; }
			set { fp = value; }
		}

		[XmlPropertyDataContract("SR-16-250")]
		public double SR_16_250
		{
			get { return fq; }
			set { fq = value; }
		}

		[XmlPropertyDataContract("SR-17-80")]
		public double SR_17_80
		{
			get { return fr; }
			set { fr = value; }
		}

		[XmlPropertyDataContract("SR-17-200")]
		public double SR_17_200
		{
			get { return fs; }
			set { fs = value; }
		}

		[XmlPropertyDataContract("SR-17-250")]
		public double SR_17_250
		{
			get { return ft; }
			set { ft = value; }
		}

		[XmlPropertyDataContract("SR-18-80")]
		public double SR_18_80
		{
			get { return fu; }
			set { fu = value; }
		}

		[XmlPropertyDataContract("SR-18-200")]
		public double SR_18_200
		{
			get { return fv; }
			set { fv = value; }
		}

		[XmlPropertyDataContract("SR-18-250")]
		public double SR_18_250
		{
			get { return fw; }
			set { fw = value; }
		}

		/// <summary>
		/// SR follows the same "2" tag rule for the 20 size.
		/// </summary>
		[XmlPropertyDataContract("SR-2-80")]
		public double SR_20_80
		{
			get { return fx; }
			set { fx = value; }
		}

		[XmlPropertyDataContract("SR-2-200")]
		public double SR_20_200
		{
			get { return fy; }
			set { fy = value; }
		}

		[XmlPropertyDataContract("SR-2-250")]
		public double SR_20_250
		{
			get { return fz; }
			set { fz = value; }
		}

		/// <summary>
		/// ET block: same fifteen size and speed pairs.
		/// </summary>
		[XmlPropertyDataContract("ET-14-80")]
		public double ET_14_80
		{
			get { return ga; }
			set { ga = value; }
		}

		[XmlPropertyDataContract("ET-14-200")]
		public double ET_14_200
		{
			get { return gb; }
			set { gb = value; }
		}

		[XmlPropertyDataContract("ET-14-250")]
		public double ET_14_250
		{
			get { return gc; }
			set { gc = value; }
		}

		[XmlPropertyDataContract("ET-16-80")]
		public double ET_16_80
		{
			get { return gd; }
			set { gd = value; }
		}

		[XmlPropertyDataContract("ET-16-200")]
		public double ET_16_200
		{
			get { return ge; }
			set { ge = value; }
		}

		[XmlPropertyDataContract("ET-16-250")]
		public double ET_16_250
		{
			get { return gf; }
			set { gf = value; }
		}

		[XmlPropertyDataContract("ET-17-80")]
		public double ET_17_80
		{
			get { return gg; }
			set { gg = value; }
		}

		[XmlPropertyDataContract("ET-17-200")]
		public double ET_17_200
		{
			get { return gh; }
			set { gh = value; }
		}

		[XmlPropertyDataContract("ET-17-250")]
		public double ET_17_250
		{
			get { return gi; }
			set { gi = value; }
		}

		[XmlPropertyDataContract("ET-18-80")]
		public double ET_18_80
		{
			get { return gj; }
			set { gj = value; }
		}

		[XmlPropertyDataContract("ET-18-200")]
		public double ET_18_200
		{
			get { return gk; }
			set { gk = value; }
		}

		[XmlPropertyDataContract("ET-18-250")]
		public double ET_18_250
		{
			get { return gl; }
			set { gl = value; }
		}

		/// <summary>
		/// ET follows the same "2" tag rule for the 20 size.
		/// </summary>
		[XmlPropertyDataContract("ET-2-80")]
		public double ET_20_80
		{
			get { return gm; }
			set { gm = value; }
		}

		[XmlPropertyDataContract("ET-2-200")]
		public double ET_20_200
		{
			get { return gn; }
			set { gn = value; }
		}

		[XmlPropertyDataContract("ET-2-250")]
		public double ET_20_250
		{
			get { return go; }
			set { go = value; }
		}

		/// <summary>
		/// HY block: same fifteen size and speed pairs, ending with 250 at size 20.
		/// </summary>
		[XmlPropertyDataContract("HY-14-80")]
		public double HY_14_80
		{
			get { return gp; }
			set { gp = value; }
		}

		[XmlPropertyDataContract("HY-14-200")]
		public double HY_14_200
		{
			get { return gq; }
			set { gq = value; }
		}

		[XmlPropertyDataContract("HY-14-250")]
		public double HY_14_250
		{
			get { return gr; }
			set { gr = value; }
		}

		[XmlPropertyDataContract("HY-16-80")]
		public double HY_16_80
		{
			get { return gs; }
			set { gs = value; }
		}

		[XmlPropertyDataContract("HY-16-200")]
		public double HY_16_200
		{
			get { return gt; }
			set { gt = value; }
		}

		[XmlPropertyDataContract("HY-16-250")]
		public double HY_16_250
		{
			get { return gu; }
			set { gu = value; }
		}

		[XmlPropertyDataContract("HY-17-80")]
		public double HY_17_80
		{
			get { return gv; }
			set { gv = value; }
		}

		[XmlPropertyDataContract("HY-17-200")]
		public double HY_17_200
		{
			get { return gw; }
			set { gw = value; }
		}

		[XmlPropertyDataContract("HY-17-250")]
		public double HY_17_250
		{
			get { return gx; }
			set { gx = value; }
		}

		[XmlPropertyDataContract("HY-18-80")]
		public double HY_18_80
		{
			get { return gy; }
			set { gy = value; }
		}

		[XmlPropertyDataContract("HY-18-200")]
		public double HY_18_200
		{
			get { return gz; }
			set { gz = value; }
		}

		[XmlPropertyDataContract("HY-18-250")]
		public double HY_18_250
		{
			get { return ha; }
			set { ha = value; }
		}

		/// <summary>
		/// HY follows the same "2" tag rule for the 20 size.
		/// </summary>
		[XmlPropertyDataContract("HY-2-80")]
		public double HY_20_80
		{
			get { return hb; }
			set { hb = value; }
		}

		[XmlPropertyDataContract("HY-2-200")]
		public double HY_20_200
		{
			get { return hc; }
			set { hc = value; }
		}

		[XmlPropertyDataContract("HY-2-250")]
		public double HY_20_250
		{
			get { return hd; }
			set { hd = value; }
		}

		/// <summary>
		/// Backing store for WheelDiameter; the other fields back the sized properties in the same
		/// order they appear above.
		/// </summary>
		private double ef;

		private double eg;

		private double eh;

		private double ei;

		private double ej;

		private double ek;

		/// <summary>
		/// The field names skip "el", so the order runs ek then em; leave this as is, since
		/// renaming fields is harmless but the property mapping depends on which field each
		/// accessor uses.
		/// </summary>
		private double em;

		private double en;

		private double eo;

		private double ep;

		private double eq;

		private double er;

		private double es;

		private double et;

		private double eu;

		private double ev;

		private double ew;

		private double ex;

		private double ey;

		private double ez;

		private double fa;

		private double fb;

		private double fc;

		private double fd;

		private double fe;

		private double ff;

		private double fg;

		private double fh;

		private double fi;

		private double fj;

		private double fk;

		private double fl;

		private double fm;

		private double fn;

		private double fo;

		private double fp;

		private double fq;

		private double fr;

		private double fs;

		private double ft;

		private double fu;

		private double fv;

		private double fw;

		private double fx;

		private double fy;

		private double fz;

		private double ga;

		private double gb;

		private double gc;

		private double gd;

		private double ge;

		private double gf;

		private double gg;

		private double gh;

		private double gi;

		private double gj;

		private double gk;

		private double gl;

		private double gm;

		private double gn;

		private double go;

		private double gp;

		private double gq;

		private double gr;

		private double gs;

		private double gt;

		private double gu;

		private double gv;

		private double gw;

		private double gx;

		private double gy;

		private double gz;

		private double ha;

		private double hb;

		private double hc;

		/// <summary>
		/// 76 fields in all: the diameter plus five families times five sizes times three speeds, 5
		/// × 5 × 3 = 75.
		/// </summary>
		private double hd;
	}
}
