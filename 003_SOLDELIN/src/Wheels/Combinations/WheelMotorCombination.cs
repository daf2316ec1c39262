using SOLDELIN.Enums;

namespace Wheels.Combinations
{
    /// <summary>
    /// Holds a combination of wheel surface type and motor drive type. Multiple of those combinations
    /// are present in the Pyhsicalrepresentation-dll
    /// </summary>
    internal partial class WheelMotorCombination
    {
        /// <summary>
        /// See <see cref="WheelSurfaceType"/>
        /// </summary>
        public DorviRixWheelSurfaceType WheelSurfaceType { get { return _wheelSurfaceType; } }
        /// <summary>
        /// All fields are readonly and set only through the constructor, so an instance never
        /// changes after construction.
        /// </summary>
        private readonly DorviRixWheelSurfaceType _wheelSurfaceType;

        /// <summary>
        /// Motor drive type of this combination.
        /// </summary>
        public DorviRixMotorDriveType GetMotorDriveType() { return _motorDriveType; }
        private readonly DorviRixMotorDriveType _motorDriveType;

        /// <summary>
        /// Border (air flow) up to which the lower value is used.
        /// For standard efficiency motors this could be 1701 m<supt>3</supt>/h.
        /// </summary>
        public int GetThreshold() { return _star1StColumn; }
        private readonly int _star1StColumn;

        /// <summary>
        /// Value used for air flows up to the border air flow.
        /// </summary>
        public int GetLowerValue() { return _star1StColumnValue; }
        private readonly int _star1StColumnValue;

        /// <summary>
        /// Value used for air flows above the border air flow.
        /// </summary>
        public int GetUpperValue() { return _star2NdColumnValue; }
        private readonly int _star2NdColumnValue;

        /// <summary>
        /// Key built from the wheel surface type and the motor drive type.
        /// </summary>
        /// <returns>The key in the form "surface-drive".</returns>
        public string ToKey()
        {
            // The key uses the enum names from ToString, so two combinations with the same surface
            // and drive always produce the same key whatever their values.
            return string.Format("{0}-{1}", WheelSurfaceType, GetMotorDriveType());
        }

        /// <summary>
        /// Constructor Trivial
        /// </summary>
        /// <param name="wheelSurfaceType">Set <see cref="WheelSurfaceType"/></param>
        /// <param name="motorDriveType">Set the motor drive type</param>
        public WheelMotorCombination(DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType) : 
            this(wheelSurfaceType, motorDriveType, 0, 0, 0)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wheelSurfaceType">Set <see cref="WheelSurfaceType"/></param>
        /// <param name="motorDriveType">Set the motor drive type</param>
        /// <param name="threshold">Set <see cref="GetThreshold"/></param>
        /// <param name="lowerValue">Set <see cref="GetLowerValue"/></param>
        /// <param name="upperValue">Set <see cref="GetUpperValue"/></param>
        public WheelMotorCombination(DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType, int threshold, int lowerValue, int upperValue)
        {
            _wheelSurfaceType = wheelSurfaceType;
            _motorDriveType = motorDriveType;
            _star1StColumn = threshold;
            _star1StColumnValue = lowerValue;
            _star2NdColumnValue = upperValue;
        }
        
        /// <summary>
        /// Creates a shallow copy of this <see cref=" WheelMotorCombination"/> element.
        /// </summary>
        /// <returns>Cloned <see cref=" WheelMotorCombination"/> object.</returns>
        public WheelMotorCombination Clone()
        {
           // A shallow copy is enough because every field is a readonly int or enum.
           return (WheelMotorCombination)MemberwiseClone();
        }

        /// <summary>
        /// Depending on whether the airflow lies up to or above the border airflow this method returns
        /// <see cref="GetLowerValue"/> or <see cref="GetUpperValue"/>.
        /// </summary>
        /// <param name="airflow">the airflow which lies either lower or above the border airflow</param>
        /// <returns>the correct <see cref="GetLowerValue"/> or <see cref="GetUpperValue"/></returns>
        public int SelectByThreshold(double airflow)
        {
            // An airflow exactly equal to the threshold still takes the lower value. With the
            // short constructor the threshold is 0, so every positive airflow gets the upper
            // value.
            if (airflow <= GetThreshold())
            {
                return GetLowerValue();
            }
            else
            {
                return GetUpperValue();
            }
        }

        /// <summary>
        /// Returns <see cref="GetUpperValue"/> if the airflow reduced by the upper value still lies above the border airflow,
        /// otherwise <see cref="GetLowerValue"/>.
        /// </summary>
        /// <param name="airflow">The airflow which lies either lower or above the border airflow</param>
        /// <returns>the correct <see cref="GetLowerValue"/> or <see cref="GetUpperValue"/></returns>
        public int SelectByTolerance(double airflow)
        {
            // Subtracts the upper value from the airflow before comparing, so the upper value is
            // chosen only when the airflow exceeds threshold + upper value. Example: threshold
            // 1701, upper 200, airflow 1850 gives 1650, so the lower value is used.
            if (airflow - GetUpperValue() > GetThreshold())
            {
                return GetUpperValue();
            }
            else
            {
                return GetLowerValue();
            }
        }
    }
}
