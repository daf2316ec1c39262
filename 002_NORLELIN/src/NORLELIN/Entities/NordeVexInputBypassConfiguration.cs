namespace NORLELIN.Entities
{
    using System;
    using NORLELIN.Abstracts.Entities;
    using NORLELIN.Enums;
    using Helper;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Entity class - used for store user defined input data - counterflow unit input bypass parameters
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true), Guid("33145D40-C978-4ACB-ADC4-440C4F0B951C")]
    public class NordeVexInputBypassConfiguration : FENLANIXBaseEntity, ICounterflowInputBypassConfiguration
    {
        /// <summary>
        /// Initial width of the bypass - the input parameter. In millimeters
        /// </summary>
        private double _initialWidth;

        /// <summary>
        /// Get or set bypass type, E.g. fixed - so there will be fixed size bypass or democratized - so bypass might be resized
        /// </summary>
        private BypassType _type;

        /// <summary>
        /// Get or set bypass position. E.g. inside functional module or outside.
        /// </summary>
        private BypassPosition _position;

        /// <summary>
        /// Get or set information about bypass is fixed or not.
        /// </summary>
        private bool _isFixed;

        /// <summary>
        /// Get or set bypass input dampers configuration.
        /// </summary>
        private ICounterflowInputDampersConfiguration _inputDampersConfiguration;

        /// <summary>
        /// Bypass input dampers configuration as concrete entity.
        /// </summary>
        private NordeVexInputDampersConfiguration _inputDampers;

        #region Properties

        /// <summary>
        /// Get or set initial bypass width.
        /// </summary>
        public double InitialWidth
        {
            get
            {
                return this._initialWidth;
            }

            set
            {
                this._initialWidth = value;
            }
        }

        /// <summary>
        /// Get or set bypass type, E.g. fixed - so there will be fixed size bypass or democratized - so bypass might be resized
        /// </summary>
        public BypassType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Get or set bypass position. E.g. inside functional module or outside.
        /// </summary>
        public BypassPosition Position
        {
            get { return this._position; }
            set { this._position = value; }
        }

        /// <summary>
        /// Get or set information about bypass is fixed or not.
        /// </summary>
        public bool IsFixed
        {
            get { return this._isFixed; }
            set { this._isFixed = value; }
        }

        /// <summary>
        /// Get or set bypass input dampers configuration.
        /// </summary>
        public ICounterflowInputDampersConfiguration InputDampersConfiguration
        {
            get { return this._inputDampersConfiguration; }
            set { this._inputDampersConfiguration = value; }
        }

        #endregion

        /// <summary>
        /// Get bypass input dampers configuration.
        /// </summary>
        /// <returns>Input dampers configuration.</returns>
        internal NordeVexInputDampersConfiguration GetDampers()
        {
            // Returns the concrete field set by SetDampers, not InputDampersConfiguration, so the
            // two can differ after a later property assignment.
            return this._inputDampers;
        }

        /// <summary>
        /// Set bypass input dampers configuration.
        /// </summary>
        /// <param name="value">Input dampers configuration.</param>
        internal void SetDampers(NordeVexInputDampersConfiguration value)
        {
            // Only the concrete field changes here. The interface property keeps its old value, so
            // setting both takes a separate assignment.
            this._inputDampers = value;
        }

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public NordeVexInputBypassConfiguration()
            : base()
        {
        }

        /// <summary>
        /// Constructor which accepts main input parameters of the bypass input.
        /// </summary>
        /// <param name="type">Bypass type, e.g. fixed or democratized.</param>
        /// <param name="position">Bypass position, e.g. inside unit or outside.</param>
        public NordeVexInputBypassConfiguration(BypassType type, BypassPosition position)
            : base()
        {
            // InitialWidth, IsFixed and the dampers keep their defaults (0, false, null) with this
            // constructor.
            this.Type = type;
            this.Position = position;
        }

        /// <summary>
        /// Constructor which accepts all of the input parameters for the input bypass.
        /// </summary>
        /// <param name="type">Bypass type, e.g. fixed or democratized.</param>
        /// <param name="position">Bypass position, e.g. inside unit or outside.</param>
        /// <param name="isFixed">true if bypass is fixed; otherwise - false.</param>
        /// <param name="width">Initial bypass width. This is required parameter only if bypass is fixed and number of blocks is 1 - so user have to take responsibility.</param>
        /// <param name="damper">Input dampers configuration.</param>
        public NordeVexInputBypassConfiguration(BypassType type, BypassPosition position, bool isFixed, double width, NordeVexInputDampersConfiguration damper = null)
            : base()
        {
            // InitialWidth is stored as given whatever the other flags are; nothing here checks it
            // against IsFixed.
            this.InitialWidth = width;
            this.Type = type;
            this.Position = position;
            this.IsFixed = isFixed;
            // SetDampers must run before the next line, which copies the concrete dampers into the
            // interface property so both views start out the same object. A null damper leaves
            // both null.
            this.SetDampers(damper);
            // After construction the two fields are independent: assigning
            // InputDampersConfiguration later does not change what GetDampers returns.
            this.InputDampersConfiguration = this.GetDampers();
        }

        #endregion

        /// <summary>
        /// Makes copy of this instance with the given input dampers configuration.
        /// </summary>
        /// <param name="dampers">Input dampers configuration of the copy.</param>
        /// <returns>Copy of this instance.</returns>
        internal NordeVexInputBypassConfiguration WithDampers(NordeVexInputDampersConfiguration dampers)
        {
            // Type, position, fixed flag and width are copied, and the dampers are replaced.
            // Passing null gives a copy with no dampers at all.
            return new NordeVexInputBypassConfiguration(this.Type, this.Position, this.IsFixed, this.InitialWidth, dampers);
        }

    }
}
