namespace NORLELIN.Results
{
    using NORLELIN.Abstracts.Entities;
    using NORLELIN.Enums;




    /// <summary>
    /// Entity - used to store counterflow unit bypass damper shaft information.
    /// </summary>
    internal class ResultDampersConfiguration : NORLELIN.Entities.FENLANIXBaseEntity, ICounterflowResultDampersConfiguration
    {
        /// <summary>
        /// Position of the damper shaft - e.g. N - North...
        /// </summary>
        private readonly DamperShaftPosition _damperShaftPosition;

        /// <summary>
        /// Gets or set the size of the damper shaft.
        /// </summary>
        private readonly DamperShaft _damperShaft;

        /// <summary>
        /// True if damper shaft contains information about return air damper; otherwise - false.
        /// </summary>
        private readonly bool _includeReturnAirDamper;

        /// <summary>
        /// Points to block widths of the damper shaft.
        /// </summary>
        private readonly double[] _blockWidths;

        /// <summary>
        /// Get the position of the damper shaft - e.g. N - North...
        /// </summary>
        public DamperShaftPosition DamperShaftPosition
        {
            get { return this._damperShaftPosition; }
        }

        /// <summary>
        /// Gets the size of the damper shaft.
        /// </summary>
        public DamperShaft DamperShaft
        {
            get { return this._damperShaft; }
        }

        /// <summary>
        /// True if damper shaft contains information about return air damper; otherwise - false.
        /// </summary>
        public bool IncludeReturnAirDamper
        {
            get { return this._includeReturnAirDamper; }
        }

        /// <summary>
        /// Block widths of the input parameters damper shaft.
        /// </summary>
        /// <returns>Damper shaft block widths.</returns>
        internal double[] GetBlockWidths()
        {
            // The array returned is the block widths array passed to the
            // constructor, shared by reference and possibly null.
            return this._blockWidths;
        }


        /// <summary>
        /// Constructor with no input parameters. Initializes all of the fields to default values.
        /// </summary>
        internal ResultDampersConfiguration()
            : base()
        {
            // DamperShaft is left at its enum default and block widths stay null, so GetBlockWidths
            // returns null for an instance made this way.
            this._damperShaftPosition = DamperShaftPosition.NONE;
            this._includeReturnAirDamper = false;
        }
        /// <summary>
        /// Constructor which takes input dampers configuration and block widths as input parameters.
        /// </summary>
        /// <param name="input">Input damper shaft configuration.</param>
        /// <param name="blockWidths">Damper shaft block widths</param>
        internal ResultDampersConfiguration(ICounterflowInputDampersConfiguration input, double[] blockWidths)
            : base()
        {
            // The input's values are copied once, so later changes to the input object do not
            // reach this result. A null input throws here.
            this._damperShaftPosition = input.DamperShaftPosition;
            this._damperShaft = input.DamperShaft;
            this._includeReturnAirDamper = input.IncludeReturnAirDamper;
            // The array is kept by reference, so the caller must not change it afterwards or the
            // result changes with it.
            this._blockWidths = blockWidths;
        }
    }
}
