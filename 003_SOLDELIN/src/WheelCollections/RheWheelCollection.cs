/*
 * Keeps RheWheel entries in insertion order and finds the first whose type, surface, wave height
 * and width all match.
 */
using System.Linq;

namespace WheelCollections
{
    class RheWheelCollection : System.Collections.ObjectModel.Collection<WheelModels.RheWheel>
    {
        public RheWheelCollection ()
        {
        }

        public RheWheelCollection (System.Collections.Generic.IList<WheelModels.RheWheel> wheels) : base (wheels)
        {
        }

        public WheelModels.RheWheel FindMatch (SOLDELIN.Enums.DorviRixWheelType wheelType, SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight, SOLDELIN.Enums.DorviRixWheelWidth width)
        {
            // The earliest matching entry wins when several match; null is returned when none
            // match.
            return System.Linq.Enumerable.FirstOrDefault (this, item => item.Matches (wheelType, surfaceType, waveHeight, width));
        }
    }
}
