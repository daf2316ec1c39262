namespace DorviRixMeasurements
{
    /// <summary>
    /// Pět hodnot jednoho odečtu
    /// </summary>
    internal class RheologyReading
    {
        /// <summary>
        /// První hodnota
        /// </summary>
        public double VelocityFaceStandardAirflow { get; set; }

        /// <summary>
        /// Druhá hodnota
        /// </summary>
        public double VelocityFaceActualAirflow { get; set; }

        /// <summary>
        /// Třetí hodnota
        /// </summary>
        public double StandardAirflow { get; set; }

        /// <summary>
        /// Čtvrtá hodnota
        /// </summary>
        public double ActualAirflow { get; set; }

        /// <summary>
        /// Pátá hodnota
        /// </summary>
        public double Massflow { get; set; }
    }
}
