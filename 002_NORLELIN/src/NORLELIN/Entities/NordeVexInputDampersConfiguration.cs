namespace NORLELIN.Entities
{
    using System;

    using NORLELIN.Abstracts.Entities;
    using NORLELIN.Enums;
    using Helper;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Entity class - used for store user defined input data - counterflow unit input dampers shaft parameters.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true), Guid("4C0558F3-3295-4603-AA50-32277A42EE9F")]
    public class NordeVexInputDampersConfiguration : FENLANIXBaseEntity, ICounterflowInputDampersConfiguration
    {
        private DamperShaftPosition _damperShaftPosition;
        private DamperShaft _damperShaft;
        private bool _includeReturnAirDamper;

        #region COM Main Constructor
        /// <summary>
        /// Constructor used for COM exposure
        /// </summary>
        /// <param name="damperShaftPosition">Define the position of the damper shaft</param>
        /// <param name="damperShaft">Define the size of the damper shaft</param>
        /// <param name="includeReturnAirDamper">Define if it will include a return air damper</param>
        public NordeVexInputDampersConfiguration(DamperShaftPosition damperShaftPosition, DamperShaft damperShaft, bool includeReturnAirDamper)
            : base()
        {
            // Position is assigned first because the MB check below reads it back through the
            // property.
            DamperShaftPosition = damperShaftPosition;
            DamperShaft = damperShaft;
            IncludeReturnAirDamper = includeReturnAirDamper;

            // The MB position forces the shaft size and overrides whatever damperShaft was passed.
            // This applies only in this constructor; the property setters and the parameterless
            // constructor keep any combination.
            if (DamperShaftPosition.Equals(DamperShaftPosition.MB))
            {
                DamperShaft = DamperShaft.RECT_12_12_60;
            }
        }
        #endregion

        #region Constructor with no parameters
        /// <summary>
        /// Constructor for XML serialization and COM exposure.
        /// </summary>
        public NordeVexInputDampersConfiguration()
            : base()
        {

        }

        #endregion

        /// <summary>
        /// Damper shaft position: N/E/S/W or none.
        /// </summary>
        public DamperShaftPosition DamperShaftPosition
        {
            get
            {
                return this._damperShaftPosition;
            }

            set
            {
                this._damperShaftPosition = value;
            }
        }

        /// <summary>
        /// Damper shaft size, e.g. 10.12.60 or 12.12.60
        /// </summary>
        public DamperShaft DamperShaft
        {
            get
            {
                return this._damperShaft;
            }

            set
            {
                this._damperShaft = value;
            }
        }

        /// <summary>
        /// True if at the input dampers shaft will be included return air damper.
        /// </summary>
        public bool IncludeReturnAirDamper
        {
            get
            {
                return this._includeReturnAirDamper;
            }

            set
            {
                this._includeReturnAirDamper = value;
            }
        }


    }
}
