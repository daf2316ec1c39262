/*
 * Extends the input configuration with the selected electrical component and motor drive, and adds
 * an internal copy that clones both rather than sharing them.
 */
using System.Runtime.InteropServices;
using System;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;

namespace SOLDELIN.Entities
{
    [ComVisible(true)]
    [Guid("935C08E1-BD29-401C-8D38-C9F9473171B3")]
    [ComDefaultInterface(typeof(IEldaRiaResultMotorDriveConfiguration))]
    public class EldaRiaResultMotorDriveConfiguration : EldaRiaInputMotorDriveConfiguration, IEldaRiaResultMotorDriveConfiguration
    {
        private IEldaRiaElectricalComponent _component;
        private IEldaRiaMotorDrive _motorDrive;

        public IEldaRiaElectricalComponent Component { get => _component; set => _component = value; }

        internal object CloneWithComponents()
        {
            var clone = MemberwiseClone() as EldaRiaResultMotorDriveConfiguration;
            if (clone == null) return null;
            // MotorDrive must already be set, since it is dereferenced without a null check; a
            // null Component is allowed and stays null in the copy.
            clone.MotorDrive = MotorDrive.Clone() as EldaRiaMotorDrive;
            if (Component != null) clone.Component = Component.Clone() as EldaRiaElectricalComponent;
            return clone;
        }

        public IEldaRiaMotorDrive MotorDrive { get => _motorDrive; set => _motorDrive = value; }
    }
}
