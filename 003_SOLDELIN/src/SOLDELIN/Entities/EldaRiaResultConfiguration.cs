using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// Object that holds the chosen calculated result configuration of the FENLANIX.REHE Rotary Product.
    /// <para>This object also holds needed additional data from the inputs of the calculation</para>
    /// </summary>
    [Guid("8F8532E1-278A-4B83-B564-2F8E92E5A864"), ComDefaultInterface(typeof(IEldaRiaResultConfiguration))]
    [ComVisible(true)]
    public class EldaRiaResultConfiguration : EldaRiaInputConfiguration, IEldaRiaResultConfiguration
    {
        /// <summary>
        /// These fields hide the base class fields of the same names. The result casing, wheel and
        /// motor drive are stored apart from the input ones, so setting one never changes the
        /// other.
        /// </summary>
        private IDorviRixResultCasingConfiguration m_Casing;
        private IDorviRixResultWheelConfiguration m_Wheel;
        private IEldaRiaResultMotorDriveConfiguration m_MotorDrive;
        private float m_RotorRpm;

        /// <summary>
        /// Gets if the selected configuration is with casing.
        /// </summary>
        public bool IsCasing
        {
            get
            {
                // Counts as casing only when a casing is set and its type is not WithoutCasing, so
                // a casing object of type WithoutCasing still reads as false.
                return Casing != null
                    && !Casing.CasingType
                        .Equals(DorviRixCasingType.WithoutCasing);
            }
        }
        /// <summary>
        /// Gets if the configuration product has a wheel.
        /// </summary>
        public bool IsWheel
        {
            get { return Wheel != null; }
        }
        /// <summary>
        /// Gets if the configuration product has a motor drive.
        /// </summary>
        public bool IsMotorDrive
        {
            // Reads the motor drive held by the input base class, not the MotorDrive result
            // property declared here.
            get { return base.MotorDrive != null; }
        }

        /// <summary>
        /// Gets or sets the casing of the configuration result of the FENLANIX.REHE Product,
        /// That is stored in the <see cref="EldaRiaResultConfiguration"/> object.
        /// </summary>
        public IDorviRixResultCasingConfiguration Casing
        {
            get
            {
                return m_Casing;
            }
            set
            {
                m_Casing = value;
            }
        }
        /// <summary>
        /// Gets or sets the wheel of the configuration result of the FENLANIX.REHE Product,
        /// That is stored in the <see cref="EldaRiaResultConfiguration"/> object.
        /// </summary>
        public IDorviRixResultWheelConfiguration Wheel
        {
            get
            {
                return m_Wheel;
            }
            set
            {
                m_Wheel = value;
            }
        }
        /// <summary>
        /// Gets or sets the motor drive of the configuration result of the FENLANIX.REHE Product,
        /// That is stored in the <see cref="EldaRiaResultConfiguration"/> object.
        /// </summary>
        public IEldaRiaResultMotorDriveConfiguration MotorDrive
        {
            get
            {
                return m_MotorDrive;
            }
            set
            {
                m_MotorDrive = value;
            }
        }
        /// <summary>
        /// Gets or sets the configuration result rpm of the FENLANIX.REHE Product,
        /// That is stored in the <see cref="EldaRiaResultConfiguration"/> object.
        /// </summary>
        public float RotorRpm
        {
            get
            {
                return m_RotorRpm;
            }
            set
            {
                m_RotorRpm = value;
            }
        }

        /// <summary>
        /// Creates a deep-copy of this object.
        /// </summary>
        /// <returns>A new clone of this object.</returns>
        public new object Clone()
        {
            // MemberwiseClone copies every field, including the base input fields, by reference.
            // Only the members replaced below are copied again.
            var cloneObj = MemberwiseClone() as EldaRiaResultConfiguration;

            // The cast cannot fail on this type. If it did, a shallow copy would be returned.
            if (cloneObj == null)
                return MemberwiseClone();

            // Checks the copied reference, which equals this object's reference at this point, so
            // Wheel.Clone is only called on a non-null wheel.
            if (cloneObj.Wheel != null)
                cloneObj.Wheel = Wheel.Clone() as DorviRixResultWheelConfiguration;

            // A casing of type WithoutCasing is not re-cloned and stays shared with the original.
            if (cloneObj.IsCasing)
                cloneObj.Casing = Casing.Clone() as DorviRixResultCasingConfiguration;

            if (cloneObj.IsMotorDrive)
                cloneObj.MotorDrive = MotorDrive?.Clone() as EldaRiaResultMotorDriveConfiguration;

            return cloneObj;
        }
    }
}
