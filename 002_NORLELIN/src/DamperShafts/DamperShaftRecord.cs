namespace DamperShafts
{
    using NORLELIN.Enums;
    using CounterflowModels;

    /// <summary>
    /// DamperShaftRecord
    /// </summary>
    internal class DamperShaftRecord
    {
        /// <summary>
        /// ShaftPosition
        /// </summary>
        private readonly DamperShaftPosition _shaftPosition;

        /// <summary>
        /// IsInverted
        /// </summary>
        private readonly bool _isInverted;

        /// <summary>
        /// Details
        /// </summary>
        private readonly CounterflowDimensions _details;

        /// <summary>
        /// GetShaftPosition
        /// </summary>
        /// <returns></returns>
        public DamperShaftPosition GetShaftPosition()
        {
            return this._shaftPosition;
        }

        /// <summary>
        /// GetIsInverted
        /// </summary>
        /// <returns></returns>
        public bool GetIsInverted()
        {
            return this._isInverted;
        }

        /// <summary>
        /// GetDetails
        /// </summary>
        /// <returns></returns>
        public CounterflowDimensions GetDetails()
        {
            return this._details;
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="shaftPosition"></param>
        /// <param name="isInverted"></param>
        /// <param name="details"></param>
        internal DamperShaftRecord(DamperShaftPosition shaftPosition, bool isInverted, CounterflowDimensions details)
        {
            // All three fields are readonly and only getters are exposed, so a record cannot
            // change after construction.
            _shaftPosition = shaftPosition;
            _isInverted = isInverted;
            _details = details;
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="details"></param>
        internal DamperShaftRecord(CounterflowDimensions details)
        {
            // For records without a shaft position: the position is always NONE and the record is
            // never inverted, so only the dimensions vary.
            _shaftPosition = DamperShaftPosition.NONE;
            _isInverted = false;
            _details = details;
        }
    }
}
