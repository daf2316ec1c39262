/*
 * Stores power, current, frequency and a voltage string for an electrical component, exposed to
 * COM through its interface; every field is a double or a string, so a member-wise copy stands
 * fully apart from the original.
 */
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities
{
    [ComVisible(true)]
    [Guid("49E7A01F-1E1C-4DCB-96B9-A540E9D4A9D8")]
    [ComDefaultInterface(typeof(IEldaRiaElectricalComponentSpecifications))]
    public class EldaRiaElectricalComponentSpecifications : IEldaRiaElectricalComponentSpecifications
    {
        private double _maxPower;
        private double _nominalPower;
        private double _maxAmp;
        private double _nominalAmp;
        private string _voltage;
        private double _frequency;

        public double MaxPower { get => _maxPower; set => _maxPower = value; }

        public double NominalPower { get => _nominalPower; set => _nominalPower = value; }

        public double MaxAmp { get => _maxAmp; set => _maxAmp = value; }

        public double NominalAmp { get => _nominalAmp; set => _nominalAmp = value; }

        public string Voltage { get => _voltage; set => _voltage = value; }

        public double Frequency { get => _frequency; set => _frequency = value; }

        /// <summary>
        /// Strings are immutable, so sharing the voltage string between original and copy is
        /// harmless.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
