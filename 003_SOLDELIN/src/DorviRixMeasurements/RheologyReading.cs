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
        public double Value1 { get; set; }

        /// <summary>
        /// Druhá hodnota
        /// </summary>
        public double Value2 { get; set; }

        /// <summary>
        /// Třetí hodnota
        /// </summary>
        public double Value3 { get; set; }

        /// <summary>
        /// Čtvrtá hodnota
        /// </summary>
        public double Value4 { get; set; }

        /// <summary>
        /// Pátá hodnota
        /// </summary>
        public double Value5 { get; set; }
    }
}
