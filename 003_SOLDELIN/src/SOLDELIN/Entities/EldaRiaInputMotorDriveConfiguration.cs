/*
 * Keeps the motor drive type, mounting side and delta flag as plain values for COM clients; the
 * result configuration derives from it and adds components.
 */
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Entities
{
    [ComVisible(true)]
    [Guid("52F840DE-8B49-4B9E-B5EA-695E75F6A115")]
    [ComDefaultInterface(typeof(IEldaRiaInputMotorDriveConfiguration))]
    public class EldaRiaInputMotorDriveConfiguration : IEldaRiaInputMotorDriveConfiguration
    {
        private DorviRixMotorDriveType _driveType;
        private DorviRixMotorDriveMountingSide _mountingSide;
        private bool _isDelta;

        public DorviRixMotorDriveType MotorDriveType { get => _driveType; set => _driveType = value; }

        public DorviRixMotorDriveMountingSide DorviRixMotorDriveMountingSide { get => _mountingSide; set => _mountingSide = value; }

        public bool IsMDelta { get => _isDelta; set => _isDelta = value; }

        /// <summary>
        /// Enums and a bool are value types, so this copy shares no state.
        /// </summary>
        public object Clone() => MemberwiseClone();

    }
}
