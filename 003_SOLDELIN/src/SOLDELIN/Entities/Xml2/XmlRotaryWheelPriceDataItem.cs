/*
 * Holds rotary-wheel price amounts and availability switches as plain get/set properties, on a
 * class derived from XmlRotaryWheelBaseDataItem. Each property carries an XmlPropertyDataContract
 * key string, and the class itself carries an XmlEntityCollectionDataContract argument. No member
 * reads or changes another: every setter only stores its value in its own private field and every
 * getter only returns it, so nothing is shared and no call order is required. Five properties are
 * double and the rest are bool, so an instance that is never assigned reports 0.0 for each price
 * and false for each flag.
 */
using SOLDELIN.Entities.Attributes.Xml;

namespace SOLDELIN.Entities.Xml2
{
    /// <summary>
    /// The class-level attribute carries the string "5.9"; no member of this class reads that
    /// value, so its effect depends entirely on whatever inspects the attribute.
    /// </summary>
    [XmlEntityCollectionDataContract("5.9")]
    class XmlRotaryWheelPriceDataItem : XmlRotaryWheelBaseDataItem
    {
        /// <summary>
        /// The attribute string, not the C# property name, is the key tied to this value. Renaming
        /// the property leaves "AO-PSS" untouched, while editing the string changes the key the
        /// property carries.
        /// </summary>
        [XmlPropertyDataContract("AO-PSS")]
        public double AO_PSC_PurgeSectorStandardPrice
        {
            // Stores any double exactly as given, including negative values, NaN or infinity; no
            // range check, rounding or currency handling happens here.
            set
            {
                _AO_PSC_PurgeSectorStandardPrice = value;
            }
            get
            {
                // Returns the last value stored through the setter, or 0.0 if the setter was never
                // called on this instance.
                return _AO_PSC_PurgeSectorStandardPrice;
            }
        }
        /// <summary>
        /// Private backing field; it is only written by the setter above, so direct writes from
        /// inside the class would bypass nothing but also check nothing.
        /// </summary>
        double _AO_PSC_PurgeSectorStandardPrice;

        /// <summary>
        /// Held in its own field, separate from the standard price above, so setting one of the two
        /// purge sector prices leaves the other unchanged.
        /// </summary>
        [XmlPropertyDataContract("AO-PSL")]
        public double AO_PSC_PurgeSectorLargePrice
        {
            set
            {
                _AO_PSC_PurgeSectorLargePrice = value;
            }
            get
            {
                return _AO_PSC_PurgeSectorLargePrice;
            }
        }
        double _AO_PSC_PurgeSectorLargePrice;

        /// <summary>
        /// First of two bearing prices; each bearing material has its own price here and its own
        /// availability flag further down under "AV-BRN-GS" and "AV-BRN-SS".
        /// </summary>
        [XmlPropertyDataContract("AO-BRN-GS")]
        public double AO_BRN_GS_BearingGalvanizedSteelPrice
        {
            set
            {
                _AO_BRN_GS_BearingGalvanizedSteelPrice = value;
            }
            get
            {
                return _AO_BRN_GS_BearingGalvanizedSteelPrice;
            }
        }
        double _AO_BRN_GS_BearingGalvanizedSteelPrice;

        /// <summary>
        /// Mirrors the galvanized bearing price above with key "AO-BRN-SS"; the two values are
        /// independent, so a caller can hold either, both or neither as nonzero.
        /// </summary>
        [XmlPropertyDataContract("AO-BRN-SS")]
        public double AO_BRN_SS_BearingStainlessSteelPrice
        {
            set
            {
                _AO_BRN_SS_BearingStainlessSteelPrice = value;
            }
            get
            {
                return _AO_BRN_SS_BearingStainlessSteelPrice;
            }
        }
        /// <summary>
        /// Defaults to 0.0, like every double field in this class, until assigned.
        /// </summary>
        double _AO_BRN_SS_BearingStainlessSteelPrice;

        /// <summary>
        /// The key "RHE-TPC" does not follow the property's WheelOnly naming; anything that matches
        /// on the key must use the string "RHE-TPC", not a form derived from the property name.
        /// </summary>
        [XmlPropertyDataContract("RHE-TPC")]
        public double WheelOnlyTransportAndPackingPrice
        {
            set
            {
                _WheelOnlyTransportAndPackingPrice = value;
            }
            get
            {
                return _WheelOnlyTransportAndPackingPrice;
            }
        }
        /// <summary>
        /// Last double field in the class; every member after it is a bool.
        /// </summary>
        double _WheelOnlyTransportAndPackingPrice;

        /// <summary>
        /// From here on the properties are bool, so an unset one reads as false rather than being
        /// absent or null.
        /// </summary>
        [XmlPropertyDataContract("WO-SCZ")]
        public bool WO_SCZ_WheelIsSectorized
        {
            // Accepts either value with no side effect; it does not alter any price or
            // availability flag.
            set
            {
                _WO_SCZ_WheelIsSectorized = value;
            }
            get
            {
                return _WO_SCZ_WheelIsSectorized;
            }
        }
        bool _WO_SCZ_WheelIsSectorized;

        /// <summary>
        /// The AV-keyed flags relate to the prices and options only through their names: nothing in
        /// this class ties a flag to a price, so a price can be nonzero while its matching
        /// availability flag is false.
        /// </summary>
        [XmlPropertyDataContract("AV-WD")]
        public bool AV_WD_WheelAvailability
        {
            set
            {
                _AV_WD_WheelAvailability = value;
            }
            get
            {
                return _AV_WD_WheelAvailability;
            }
        }
        bool _AV_WD_WheelAvailability;

        /// <summary>
        /// Casing availability is stored independently of the wheel availability above; setting one
        /// to true does not imply the other.
        /// </summary>
        [XmlPropertyDataContract("AV-CSG")]
        public bool AV_CSG_CasingAvailability
        {
            set
            {
                _AV_CSG_CasingAvailability = value;
            }
            get
            {
                return _AV_CSG_CasingAvailability;
            }
        }
        bool _AV_CSG_CasingAvailability;

        /// <summary>
        /// Covers the purge sector as a whole, while its two prices above are separate doubles;
        /// this flag does not change either price.
        /// </summary>
        [XmlPropertyDataContract("AV-PGS")]
        public bool AV_PGS_PurgeSectorAvailability
        {
            set
            {
                _AV_PGS_PurgeSectorAvailability = value;
            }
            get
            {
                return _AV_PGS_PurgeSectorAvailability;
            }
        }
        bool _AV_PGS_PurgeSectorAvailability;

        /// <summary>
        /// The wheel-width flags for 80, 200 and 250 mm are three separate bools, so none, one or
        /// several widths can be marked available at once.
        /// </summary>
        [XmlPropertyDataContract("AV-80WW")]
        public bool AV_80WW_WheelWidth80mmAvailability
        {
            set
            {
                _AV_80WW_WheelWidth80mmAvailability = value;
            }
            get
            {
                return _AV_80WW_WheelWidth80mmAvailability;
            }
        }
        bool _AV_80WW_WheelWidth80mmAvailability;

        [XmlPropertyDataContract("AV-200WW")]
        public bool AV_200WW_WheelWidth200mmAvailability
        {
            set
            {
                _AV_200WW_WheelWidth200mmAvailability = value;
            }
            get
            {
                return _AV_200WW_WheelWidth200mmAvailability;
            }
        }
        bool _AV_200WW_WheelWidth200mmAvailability;

        [XmlPropertyDataContract("AV-250WW")]
        public bool AV_250WW_WheelWidth250mmAvailability
        {
            set
            {
                _AV_250WW_WheelWidth250mmAvailability = value;
            }
            get
            {
                return _AV_250WW_WheelWidth250mmAvailability;
            }
        }
        bool _AV_250WW_WheelWidth250mmAvailability;

        /// <summary>
        /// The wave-height flags "AV-14WW" through "AV-20WW" are five separate bools with no
        /// ordering or exclusivity enforced among them.
        /// </summary>
        [XmlPropertyDataContract("AV-14WW")]
        public bool AV_14WW_WheelWaveHeight14mmAvailability
        {
            set
            {
                _AV_14WW_WheelWaveHeight14mmAvailability = value;
            }
            get
            {
                return _AV_14WW_WheelWaveHeight14mmAvailability;
            }
        }
        bool _AV_14WW_WheelWaveHeight14mmAvailability;

        [XmlPropertyDataContract("AV-16WW")]
        public bool AV_16WW_WheelWaveHeight16mmAvailability
        {
            set
            {
                _AV_16WW_WheelWaveHeight16mmAvailability = value;
            }
            get
            {
                return _AV_16WW_WheelWaveHeight16mmAvailability;
            }
        }
        bool _AV_16WW_WheelWaveHeight16mmAvailability;

        [XmlPropertyDataContract("AV-17WW")]
        public bool AV_17WW_WheelWaveHeight17mmAvailability
        {
            set
            {
                _AV_17WW_WheelWaveHeight17mmAvailability = value;
            }
            get
            {
                return _AV_17WW_WheelWaveHeight17mmAvailability;
            }
        }
        bool _AV_17WW_WheelWaveHeight17mmAvailability;

        /// <summary>
        /// Reached in code by the property name exactly as spelled here, while the key attached to
        /// it is "AV-18WW".
        /// </summary>
        [XmlPropertyDataContract("AV-18WW")]
        public bool AV_18WW_WheelWaveHeight16mmAvailability
        {
            set
            {
                _AV_18WW_WheelWaveHeight18mmAvailability = value;
            }
            get
            {
                return _AV_18WW_WheelWaveHeight18mmAvailability;
            }
        }
        bool _AV_18WW_WheelWaveHeight18mmAvailability;

        [XmlPropertyDataContract("AV-20WW")]
        public bool AV_20WW_WheelWaveHeight20mmAvailability
        {
            set
            {
                _AV_20WW_WheelWaveHeight20mmAvailability = value;
            }
            get
            {
                return _AV_20WW_WheelWaveHeight20mmAvailability;
            }
        }
        bool _AV_20WW_WheelWaveHeight20mmAvailability;

        /// <summary>
        /// The wheel-material flags "AV-WTAL", "AV-WTGE", "AV-WTSR", "AV-WTEH" and "AV-WTHY" are
        /// independent bools; more than one material can be flagged available at the same time.
        /// </summary>
        [XmlPropertyDataContract("AV-WTAL")]
        public bool AV_WTAL_WheelMaterialCondensationAvailability
        {
            set
            {
                _AV_WTAL_WheelMaterialCondensationAvailability = value;
            }
            get
            {
                return _AV_WTAL_WheelMaterialCondensationAvailability;
            }
        }
        bool _AV_WTAL_WheelMaterialCondensationAvailability;

        [XmlPropertyDataContract("AV-WTGE")]
        public bool AV_WTGE_WheelMaterialGoldEpoxyAvailability
        {
            set
            {
                _AV_WTGE_WheelMaterialGoldEpoxyAvailability = value;
            }
            get
            {
                return _AV_WTGE_WheelMaterialGoldEpoxyAvailability;
            }
        }
        bool _AV_WTGE_WheelMaterialGoldEpoxyAvailability;

        [XmlPropertyDataContract("AV-WTSR")]
        public bool AV_WTSR_WheelMaterialSorptionAvailability
        {
            set
            {
                _AV_WTSR_WheelMaterialSorptionAvailability = value;
            }
            get
            {
                return _AV_WTSR_WheelMaterialSorptionAvailability;
            }
        }
        bool _AV_WTSR_WheelMaterialSorptionAvailability;

        [XmlPropertyDataContract("AV-WTEH")]
        public bool AV_WTEH_WheelMaterialEnthalpyAvailability
        {
            set
            {
                _AV_WTEH_WheelMaterialEnthalpyAvailability = value;
            }
            get
            {
                return _AV_WTEH_WheelMaterialEnthalpyAvailability;
            }
        }
        bool _AV_WTEH_WheelMaterialEnthalpyAvailability;

        /// <summary>
        /// The key here is "AV-WTHY" even though the property and field names begin with AV_WTEH
        /// like the entry above; the key string is what tells the two flags apart.
        /// </summary>
        [XmlPropertyDataContract("AV-WTHY")]
        public bool AV_WTEH_WheelMaterialHygienicAvailability
        {
            set
            {
                _AV_WTEH_WheelMaterialHygienicAvailability = value;
            }
            get
            {
                return _AV_WTEH_WheelMaterialHygienicAvailability;
            }
        }
        bool _AV_WTEH_WheelMaterialHygienicAvailability;

        /// <summary>
        /// Availability counterpart of the "AO-BRN-GS" price; the two are set and read separately.
        /// </summary>
        [XmlPropertyDataContract("AV-BRN-GS")]
        public bool AV_BRN_GS_BearingGalvanizedSteelAvailability
        {
            set
            {
                _AV_BRN_GS_BearingGalvanizedSteelAvailability = value;
            }
            get
            {
                return _AV_BRN_GS_BearingGalvanizedSteelAvailability;
            }
        }
        bool _AV_BRN_GS_BearingGalvanizedSteelAvailability;

        /// <summary>
        /// Availability counterpart of the "AO-BRN-SS" price, stored in its own field.
        /// </summary>
        [XmlPropertyDataContract("AV-BRN-SS")]
        public bool AV_BRN_SS_BearingStainlessSteelAvailability
        {
            set
            {
                _AV_BRN_SS_BearingStainlessSteelAvailability = value;
            }
            get
            {
                return _AV_BRN_SS_BearingStainlessSteelAvailability;
            }
        }
        bool _AV_BRN_SS_BearingStainlessSteelAvailability;

        /// <summary>
        /// The CIP-WOPS keys form a group of four flags, suffixed V-A, V-B, H-C and H-D; each is
        /// stored on its own, so any combination, including all true or all false, can be held.
        /// </summary>
        [XmlPropertyDataContract("CIP-WOPS-V-A")]
        public bool CIP_WOPS_V_A
        {
            set
            {
                _CIP_WOPS_V_A = value;
            }
            get
            {
                return _CIP_WOPS_V_A;
            }
        }
        /// <summary>
        /// Property and field use the key's letters with dashes turned into underscores; the names
        /// are used as they stand.
        /// </summary>
        bool _CIP_WOPS_V_A;

        [XmlPropertyDataContract("CIP-WOPS-V-B")]
        public bool CIP_WOPS_V_B
        {
            set
            {
                _CIP_WOPS_V_B = value;
            }
            get
            {
                return _CIP_WOPS_V_B;
            }
        }
        bool _CIP_WOPS_V_B;

        [XmlPropertyDataContract("CIP-WOPS-H-C")]
        public bool CIP_WOPS_H_C
        {
            set
            {
                _CIP_WOPS_H_C = value;
            }
            get
            {
                return _CIP_WOPS_H_C;
            }
        }
        bool _CIP_WOPS_H_C;

        [XmlPropertyDataContract("CIP-WOPS-H-D")]
        public bool CIP_WOPS_H_D
        {
            set
            {
                _CIP_WOPS_H_D = value;
            }
            get
            {
                return _CIP_WOPS_H_D;
            }
        }
        bool _CIP_WOPS_H_D;

        /// <summary>
        /// Sixteen CIP-WTPS flags follow, eight with V in the key (E to L) and eight with H (M to
        /// T); as with the WOPS group, no member limits how many can be true.
        /// </summary>
        [XmlPropertyDataContract("CIP-WTPS-V-E")]
        public bool CIP_WTPS_V_E
        {
            set
            {
                _CIP_WTPS_V_E = value;
            }
            get
            {
                return _CIP_WTPS_V_E;
            }
        }
        bool _CIP_WTPS_V_E;

        [XmlPropertyDataContract("CIP-WTPS-V-F")]
        public bool CIP_WTPS_V_F
        {
            set
            {
                _CIP_WTPS_V_F = value;
            }
            get
            {
                return _CIP_WTPS_V_F;
            }
        }
        bool _CIP_WTPS_V_F;

        [XmlPropertyDataContract("CIP-WTPS-V-G")]
        public bool CIP_WTPS_V_G
        {
            set
            {
                _CIP_WTPS_V_G = value;
            }
            get
            {
                return _CIP_WTPS_V_G;
            }
        }
        bool _CIP_WTPS_V_G;

        [XmlPropertyDataContract("CIP-WTPS-V-H")]
        public bool CIP_WTPS_V_H
        {
            set
            {
                _CIP_WTPS_V_H = value;
            }
            get
            {
                return _CIP_WTPS_V_H;
            }
        }
        bool _CIP_WTPS_V_H;

        [XmlPropertyDataContract("CIP-WTPS-V-I")]
        public bool CIP_WTPS_V_I
        {
            set
            {
                _CIP_WTPS_V_I = value;
            }
            get
            {
                return _CIP_WTPS_V_I;
            }
        }
        bool _CIP_WTPS_V_I;

        [XmlPropertyDataContract("CIP-WTPS-V-J")]
        public bool CIP_WTPS_V_J
        {
            set
            {
                _CIP_WTPS_V_J = value;
            }
            get
            {
                return _CIP_WTPS_V_J;
            }
        }
        bool _CIP_WTPS_V_J;

        [XmlPropertyDataContract("CIP-WTPS-V-K")]
        public bool CIP_WTPS_V_K
        {
            set
            {
                _CIP_WTPS_V_K = value;
            }
            get
            {
                return _CIP_WTPS_V_K;
            }
        }
        bool _CIP_WTPS_V_K;

        [XmlPropertyDataContract("CIP-WTPS-V-L")]
        public bool CIP_WTPS_V_L
        {
            set
            {
                _CIP_WTPS_V_L = value;
            }
            get
            {
                return _CIP_WTPS_V_L;
            }
        }
        bool _CIP_WTPS_V_L;

        /// <summary>
        /// First of the H-marked CIP-WTPS flags; it is stored exactly like the V-marked ones above,
        /// with no link between the two sets.
        /// </summary>
        [XmlPropertyDataContract("CIP-WTPS-H-M")]
        public bool CIP_WTPS_H_M
        {
            set
            {
                _CIP_WTPS_H_M = value;
            }
            get
            {
                return _CIP_WTPS_H_M;
            }
        }
        bool _CIP_WTPS_H_M;

        [XmlPropertyDataContract("CIP-WTPS-H-N")]
        public bool CIP_WTPS_H_N
        {
            set
            {
                _CIP_WTPS_H_N = value;
            }
            get
            {
                return _CIP_WTPS_H_N;
            }
        }
        bool _CIP_WTPS_H_N;

        [XmlPropertyDataContract("CIP-WTPS-H-O")]
        public bool CIP_WTPS_H_O
        {
            set
            {
                _CIP_WTPS_H_O = value;
            }
            get
            {
                return _CIP_WTPS_H_O;
            }
        }
        bool _CIP_WTPS_H_O;

        [XmlPropertyDataContract("CIP-WTPS-H-P")]
        public bool CIP_WTPS_H_P
        {
            set
            {
                _CIP_WTPS_H_P = value;
            }
            get
            {
                return _CIP_WTPS_H_P;
            }
        }
        bool _CIP_WTPS_H_P;

        [XmlPropertyDataContract("CIP-WTPS-H-Q")]
        public bool CIP_WTPS_H_Q
        {
            set
            {
                _CIP_WTPS_H_Q = value;
            }
            get
            {
                return _CIP_WTPS_H_Q;
            }
        }
        bool _CIP_WTPS_H_Q;

        [XmlPropertyDataContract("CIP-WTPS-H-R")]
        public bool CIP_WTPS_H_R
        {
            set
            {
                _CIP_WTPS_H_R = value;
            }
            get
            {
                return _CIP_WTPS_H_R;
            }
        }
        bool _CIP_WTPS_H_R;

        [XmlPropertyDataContract("CIP-WTPS-H-S")]
        public bool CIP_WTPS_H_S
        {
            set
            {
                _CIP_WTPS_H_S = value;
            }
            get
            {
                return _CIP_WTPS_H_S;
            }
        }
        bool _CIP_WTPS_H_S;

        /// <summary>
        /// Last property in the class; a new one following this pattern needs its own backing field
        /// and its own distinct key string.
        /// </summary>
        [XmlPropertyDataContract("CIP-WTPS-H-T")]
        public bool CIP_WTPS_H_T
        {
            set
            {
                _CIP_WTPS_H_T = value;
            }
            get
            {
                return _CIP_WTPS_H_T;
            }
        }
        bool _CIP_WTPS_H_T;

    }
}
