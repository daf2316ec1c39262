using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// Object that holds the chosen inputs of the Rotary Product.
    /// </summary>
    [Guid("58551909-00D7-4D9D-B148-7F1FD8B7E071"), ComDefaultInterface(typeof(IEldaRiaInputConfiguration))]
    [ComVisible(true)]
    public class EldaRiaInputConfiguration : IEldaRiaInputConfiguration
    {
        private IEldaRiaInputCasingConfiguration m_Casing;
        private IEldaRiaInputWheelConfiguration m_Wheel;
        private IEldaRiaInputMotorDriveConfiguration m_MotorDrive;
        private DorviRixRotaryConfigurationType m_ConfigType;

        /// <summary>
        /// New inputs default to configuration by wheel.
        /// </summary>
        public EldaRiaInputConfiguration()
        {
            ConfigurationType = DorviRixRotaryConfigurationType.ByWheel;
        }

        #region Private properties
        /// <summary>
        /// Gets if the wheel has weight
        /// </summary>
        private bool HasWheelWeight
        {
            // Requires Wheel to be set. A null wheel throws here and so also in
            // PriceConfirmationNeeded. The 2500 limit is inclusive, so a diameter of 2500 still
            // counts as having weight and 2501 does not. Casing is only dereferenced when IsCasing
            // is true.
            get
            {
                return
                    Wheel.WheelDiameter <= 2500 &&
                    !Wheel.IsSectorized &&
                    (!IsCasing || !Casing.IsUnassembled);
            }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the price confirmation needed
        /// </summary>
        public bool PriceConfirmationNeeded
        {
            // The checks run in order and the first match decides. A wheel without weight or with
            // antibacterial treatment always needs confirmation, whatever the casing. Without a
            // casing the answer is false. With a casing, insulation or duct mounting makes it
            // true. For example, a 2000 wheel that is not sectorized and not treated, in an
            // assembled casing without insulation, returns ForDuctMounting.
            get
            {
                if (!HasWheelWeight)
                    return true;

                if (Wheel.WheelWithAntibacterialTreatment)
                    return true;

                // Casing options below are only read when a casing exists.
                if (!IsCasing)
                    return false;

                if (Casing.WithInsulation)
                    return true;

                return Casing.ForDuctMounting;
            }
        }

        /// <summary>
        /// Gets if the configuration product has a wheel.
        /// </summary>
        public bool IsWheel
        {
            get
            {
                return Wheel != null;
            }
        }
        /// <summary>
        /// Gets if the configuration product has a casing.
        /// </summary>
        public bool IsCasing
        {
            get
            {
                return Casing != null;
            }
        }
        /// <summary>
        /// Gets if the configuration product has a motor drive.
        /// </summary>
        public bool IsMotorDrive
        {
            get
            {
                return MotorDrive != null;
            }
        }

        /// <summary>
        /// Gets if the configuration product is by wheel.
        /// </summary>
        public bool IsConfigurationByWheel
        {
            get
            {
                return ConfigurationType
                        .Equals(DorviRixRotaryConfigurationType.ByWheel);
            }
        }
        /// <summary>
        /// Gets if the configuration product is by casing.
        /// </summary>
        public bool IsConfigurationByCasing
        {
            get
            {
                return ConfigurationType
                        .Equals(DorviRixRotaryConfigurationType.ByCasing);
            }
        }
        /// <summary>
        /// Gets if the configuration product is manual.
        /// </summary>
        public bool IsConfigurationManual
        {
            get
            {
                return ConfigurationType
                        .Equals(DorviRixRotaryConfigurationType.Manual);
            }
        }

        /// <summary>
        /// Gets or sets the chosen casing of the <see cref="EldaRiaInputConfiguration"/> object.
        /// </summary>
        /// 
        /// <value>
        /// The configuration casing.
        /// </value>
        public IEldaRiaInputCasingConfiguration Casing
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
        /// Gets a <see cref="EldaRiaInputCasingConfiguration"/> of the <see cref="Casing"/> for testing purposes.
        /// </summary>
        /// <value>
        /// The configuration casing.
        /// </value>
        [ComVisible(false)]
        public EldaRiaInputCasingConfiguration CasingObject
        {
            // Returns null when the casing is not a EldaRiaInputCasingConfiguration, even
            // if Casing is set.
            get
            {
                return Casing as EldaRiaInputCasingConfiguration;
            }
            set
            {
                Casing = value;
            }
        }
        /// <summary>
        /// Gets or sets the chosen wheel of the <see cref="EldaRiaInputConfiguration"/> object.
        /// </summary>
        /// 
        /// <value>
        /// The configuration wheel.
        /// </value>
        public IEldaRiaInputWheelConfiguration Wheel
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
        /// Gets a <see cref="EldaRiaInputWheelConfiguration"/> of the <see cref="Wheel"/> for testing purposes.
        /// </summary>
        /// <value>
        /// The configuration wheel.
        /// </value>
        [ComVisible(false)]
        public EldaRiaInputWheelConfiguration WheelObject
        {
            // Returns null when the wheel is not a EldaRiaInputWheelConfiguration, even if
            // Wheel is set.
            get
            {
                return Wheel as EldaRiaInputWheelConfiguration;
            }
            set
            {
                Wheel = value;
            }
        }
        /// <summary>
        /// Gets or sets the chosen motor drive of the <see cref="EldaRiaInputConfiguration"/> object.
        /// </summary>
        /// 
        /// <value>
        /// The configuration motor drive.
        /// </value>
        public IEldaRiaInputMotorDriveConfiguration MotorDrive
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
        /// Gets or sets the type of the chosen configuration of the <see cref="EldaRiaInputConfiguration"/> object.
        /// </summary>
        /// 
        /// <value>
        /// The type of the configuration.
        /// </value>
        public DorviRixRotaryConfigurationType ConfigurationType
        {
            get
            {
                return m_ConfigType;
            }
            set
            {
                m_ConfigType = value;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Creates a deep-copy of this object.
        /// </summary>
        /// <returns>A new clone of this object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies the configuration type by value and the wheel, casing and
            // motor drive by reference. Each one set is then replaced below by its own clone.
            EldaRiaInputConfiguration cloneObj = MemberwiseClone() as EldaRiaInputConfiguration;

            if (cloneObj == null)
                return MemberwiseClone();

            // The "as" cast gives null when the clone is not a
            // EldaRiaInputWheelConfiguration, which leaves the copy without a wheel. The
            // same applies to the casing and motor drive below.
            if (cloneObj.Wheel != null)
                cloneObj.Wheel = Wheel.Clone() as EldaRiaInputWheelConfiguration;

            if (cloneObj.Casing != null)
                cloneObj.Casing = Casing.Clone() as EldaRiaInputCasingConfiguration;

            if (cloneObj.MotorDrive != null)
                cloneObj.MotorDrive = MotorDrive.Clone() as EldaRiaInputMotorDriveConfiguration;

            return cloneObj;
        }
        #endregion
    }
}
