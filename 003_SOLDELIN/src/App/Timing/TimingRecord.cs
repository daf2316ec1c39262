/*
 * Holds timing statistics in milliseconds. Callers set each value freely, and nothing here checks
 * that minimum, average and maximum are in order.
 */
namespace App.Timing
{
    class TimingRecord
    {
        private double minimum;

        private double maximum;

        private double average;

        private double milliseconds;

        /// <summary>
        /// Stored on its own; nothing in this class reads it, so Seconds does not use it.
        /// </summary>
        private double offset;

        public double Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; }
        }

        public double Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; }
        }

        public double Average
        {
            get { return this.average; }
            set { this.average = value; }
        }

        public double Milliseconds
        {
            get { return this.milliseconds; }
            set { this.milliseconds = value; }
        }

        public double Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Worked out from Milliseconds on each read, so 1500 ms gives 1.5 seconds.
        /// </summary>
        public double Seconds
        {
            get { return this.Milliseconds / 1000d; }
        }
    }
}
