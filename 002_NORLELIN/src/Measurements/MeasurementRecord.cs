/*
 * Mutable holder for a sample count, a temperature and a pressure. The setters store any value
 * without checks.
 */
namespace Measurements
{
    internal sealed class MeasurementRecord
    {
        /// <summary>
        /// Each field is 0 until its setter is called.
        /// </summary>
        private int sampleCount;
        private double temperature;
        private double pressure;
        public int SampleCount
        {
            get { return sampleCount; }
            set { sampleCount = value; }
        }
        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        public double Pressure
        {
            get { return pressure; }
            set { pressure = value; }
        }
    }
}
