using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// COM-visible drive data; COM clients see it through IEldaRiaMotorDrive, so interface
    /// members and the Guid must stay stable for registered clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("C30AE44D-E026-418E-A5D8-57863CC0CF2A")]
    [ComDefaultInterface(typeof(IEldaRiaMotorDrive))]
    public class EldaRiaMotorDrive : IEldaRiaMotorDrive
    {
        private string _id;
        private string _code;
        private double _maxRpm;
        private double _outputRpm;
        private double _gearboxRatio;
        private double _weight;

        /// <summary>
        /// System product identifier
        /// </summary>
        public string Id { get => _id; set => _id = value;  }
        /// <summary>
        /// Vendor product code
        /// </summary>
        public string Code { get => _code; set => _code = value; }
        /// <summary>
        /// Maximum effective motor RPM
        /// </summary>
        public double MaxRpm { get => _maxRpm; set => _maxRpm = value; }
        /// <summary>
        /// RPM output from the same drive with the same ratio
        /// </summary>
        public double OutputRpm { get => _outputRpm; set => _outputRpm = value; }
        /// <summary>
        /// Ratio between motor shaft to device shaft
        /// (Currently there is no connection between this value
        /// to the RPM input and output)
        /// </summary>
        public double GearboxRatio { get => _gearboxRatio; set => _gearboxRatio = value; }
        /// <summary>
        /// Weight of component including gearbox in KG
        /// </summary>
        public double Weight { get => _weight; set => _weight = value; }

        /// <summary>
        /// Returns a member-wise copy; every field is a string or a double, so the copy shares
        /// nothing that can change.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
