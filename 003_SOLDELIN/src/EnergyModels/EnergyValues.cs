namespace EnergyModels
{
    /// <summary>
    /// The energy values that the calculator keeps beside its licence (see SetLicenseHandle).
    /// </summary>
    public class EnergyValues
    {
        public double ValueA { get; set; }

        public double ValueB { get; set; }

        public double CorrectionFactorA { get; set; }

        public double CorrectionFactorB { get; set; }

        public double ValueH { get; set; }
    }
}
