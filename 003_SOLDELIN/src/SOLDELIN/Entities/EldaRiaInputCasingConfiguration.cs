using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Enums;
using PhysicalQuantityAttribute = FENLANIX.Component.PhysicalQuantities.Attributes.PhysicalQuantityAttribute;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// IEldaRiaInputCasingConfiguration Entity.
    /// SOLDELIN.Abstracts.IEldaRiaInputCasingConfiguration implementor.
    /// </summary>
    [Guid("7EBD27C4-11F4-4824-BA34-8D1FD7C8FE5D")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(SOLDELIN.Abstracts.IEldaRiaInputCasingConfiguration))]
    public class EldaRiaInputCasingConfiguration : SOLDELIN.Abstracts.IEldaRiaInputCasingConfiguration, ICloneable
    {
        #region Properties

        ///<summary>
        ///The casing type of the RHE.
        ///</summary>
        public DorviRixCasingType CasingType { get; set; }

        ///<summary>
        ///True if the RHE has casing.
        ///</summary>
        public bool WithCasing
        {
            // Any casing type other than WithoutCasing counts as having a casing, including values
            // added to the enum later.
            get { return !CasingType.Equals(DorviRixCasingType.WithoutCasing); }
        }

        ///<summary>
        ///True if the RHE casing is insulated.
        ///</summary>
        public bool WithInsulation { get; set; }

        ///<summary>
        ///True if the RHE casing is painted.
        ///</summary>
        public bool IsPaintedCasing { get; set; }

        ///<summary>
        ///True if the RHE casing is unassembled.
        ///</summary>
        public bool IsUnassembled { get; set; }

        ///<summary>
        ///True if the RHE is calculated with SST drain tray.
        ///</summary>
        public bool WithStainlessSteelDrainTray { get; set; }

        ///<summary>
        ///True if the RHE is calculated with larger purge.
        ///</summary>
        public bool WithLargerPurge { get; set; }

        ///<summary>
        ///True if the RHE is calculated with double seal.
        ///</summary>
        public bool WithDoubleSeal { get; set; }

        ///<summary>
        ///True if the RHE is used for duct mounting.
        ///</summary>
        public bool ForDuctMounting { get; set; }

        ///<summary>
        ///True if the RHE casing is manual (not standard).
        ///</summary>
        public bool IsCasingManual { get; set; }

        ///<summary>
        ///True if the RHE casing height differs from its width.
        ///</summary>
        public bool IsCasingNotStandard
        {
            // This uses exact floating-point comparison. Values such as 600 and 600.0000001 count
            // as not standard.
            get { return CasingHeight != CasingWidth; }
        }

        ///<summary>
        ///True if the RHE is with purge sector.
        ///</summary>
        public bool IsPurgeSector
        {
            get
            {
                // The property is read once so that all four comparisons test the same value.
                var arrangementType = ArrangementType;
                // Only SlotA to SlotD report no purge sector. Every other arrangement returns
                // true, including values that Orientation maps to None.
                if (arrangementType.Equals(DorviRixArrangementType.SlotA) ||
                    arrangementType.Equals(DorviRixArrangementType.SlotB) ||
                    arrangementType.Equals(DorviRixArrangementType.SlotC) ||
                    arrangementType.Equals(DorviRixArrangementType.SlotD))
                    return false;

                // This branch is also reached for arrangement values not listed in either group in
                // Orientation.
                return true;
            }
        }

        ///<summary>
        ///True if the RHE is with enclosing panels.
        ///</summary>
        public bool WithEnclosingPanels { get; set; }

        ///<summary>
        ///The arrangement type of the RHE.
        ///</summary>
        public DorviRixArrangementType ArrangementType { get; set; }

        ///<summary>
        ///The arrangement orientation of the RHE.
        ///</summary>
        public DorviRixArrangementOrientationType Orientation
        {
            get
            {
                // The property is read once so that every comparison below tests the same value.
                var arrangementType = ArrangementType;
                // SlotA, B, E, F, G, H, I, J, K and L are vertical. SlotC, D and M to T are
                // horizontal. The order of the names within each list does not matter.
                if (arrangementType == DorviRixArrangementType.SlotA ||
                    arrangementType == DorviRixArrangementType.SlotB ||
                    arrangementType == DorviRixArrangementType.SlotF ||
                    arrangementType == DorviRixArrangementType.SlotH ||
                    arrangementType == DorviRixArrangementType.SlotI ||
                    arrangementType == DorviRixArrangementType.SlotJ ||
                    arrangementType == DorviRixArrangementType.SlotK ||
                    arrangementType == DorviRixArrangementType.SlotL ||
                    arrangementType == DorviRixArrangementType.SlotE ||
                    arrangementType == DorviRixArrangementType.SlotG)
                    return DorviRixArrangementOrientationType.Vertical;
                else if (arrangementType == DorviRixArrangementType.SlotD ||
                    arrangementType == DorviRixArrangementType.SlotC ||
                    arrangementType == DorviRixArrangementType.SlotP ||
                    arrangementType == DorviRixArrangementType.SlotO ||
                    arrangementType == DorviRixArrangementType.SlotR ||
                    arrangementType == DorviRixArrangementType.SlotS ||
                    arrangementType == DorviRixArrangementType.SlotT ||
                    arrangementType == DorviRixArrangementType.SlotN ||
                    arrangementType == DorviRixArrangementType.SlotQ ||
                    arrangementType == DorviRixArrangementType.SlotM)
                    return DorviRixArrangementOrientationType.Horizontal;

                // Any arrangement not listed above, such as a default or newly added value, gives
                // None rather than an exception. Callers must handle None.
                return DorviRixArrangementOrientationType.None;
            }
        }

        ///<summary>
        ///Height of casing of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double CasingHeight { get; set; }

        ///<summary>
        ///Width of casing of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double CasingWidth { get; set; }

        ///<summary>
        ///Length of casing of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double CasingLength { get; set; }

        ///<summary>
        ///Wheel casing difference of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double WheelCasingDifference { get; set; }

        ///<summary>
        ///Short side of casing of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double ShortSide
        {
            // The result is derived from both width and height on every read and is never stored.
            // Setting either dimension changes it.
            get { return Math.Min(CasingWidth, CasingHeight); }
        }

        ///<summary>
        ///Long side of casing of RHE [mm].
        ///</summary>
        [PhysicalQuantity(PhysicalQuantityType.LENGTH)]
        public double LongSide
        {
            // Paired with ShortSide: for the same width and height, the two values come from
            // SideMin and SideMax of the same operands.
            get { return Math.Max(CasingWidth, CasingHeight); }
        }

        ///<summary>
        ///Area of casing of RHE [m^2].
        ///</summary>
        public double CasingArea
        {
            // This is the plain product of the two stored dimensions with no conversion. For
            // example, height 600 and width 800 give 480000. A zero in either dimension gives
            // zero.
            get { return CasingHeight * CasingWidth; }
        }

        #endregion Properties

        #region Interfaces

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone()
        {
            // A member-wise copy: the properties are enums, doubles and bools, and a result casing
            // shares its provider. The result is returned as object, so callers must cast it.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
