/*
 * Describes one wheel variant by type, a set of surface types, wave height, width and a diameter
 * array, and says whether it fits a requested combination. The constructor splits a flags-style
 * surface value into its defined members, and Matches compares each attribute exactly.
 */
using System.Linq;

namespace WheelModels
{
    class RheWheel
    {
        private SOLDELIN.Enums.DorviRixWheelType wheelType;

        public SOLDELIN.Enums.DorviRixWheelType GetWheelType ()
        {
            return wheelType;
        }

        public void SetWheelType (SOLDELIN.Enums.DorviRixWheelType value)
        {
            wheelType = value;
        }

        private readonly System.Collections.Generic.List<SOLDELIN.Enums.DorviRixWheelSurfaceType> surfaceTypes;

        /// <summary>
        /// Returns the internal list itself, so a caller that adds to it changes what Matches
        /// accepts.
        /// </summary>
        public System.Collections.Generic.List<SOLDELIN.Enums.DorviRixWheelSurfaceType> GetSurfaceTypes ()
        {
            return surfaceTypes;
        }

        private SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight;

        public SOLDELIN.Enums.DorviRixWheelWaveHeight WheelWaveHeight {
            get {
                return waveHeight;
            }
            set {
                waveHeight = value;
            }
        }

        private SOLDELIN.Enums.DorviRixWheelWidth width;

        public SOLDELIN.Enums.DorviRixWheelWidth WheelWidth {
            get {
                return width;
            }
            set {
                width = value;
            }
        }

        private double[] diameters;

        public double[] GetDiameters ()
        {
            return diameters;
        }

        public void SetDiameters (double[] value)
        {
            diameters = value;
        }

        /// <summary>
        /// Shorter form that sets the wheel type to RHX and the width to WW_200.
        /// </summary>
        public RheWheel (SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight, System.Collections.Generic.IEnumerable<double> diameters) : this (SOLDELIN.Enums.DorviRixWheelType.RHX, surfaceType, waveHeight, SOLDELIN.Enums.DorviRixWheelWidth.WW_200, diameters)
        {
        }

        public RheWheel (SOLDELIN.Enums.DorviRixWheelType wheelType, SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight, SOLDELIN.Enums.DorviRixWheelWidth width, System.Collections.Generic.IEnumerable<double> diameters)
        {
            this.wheelType = SOLDELIN.Enums.DorviRixWheelType.RHX;
            surfaceTypes = new System.Collections.Generic.List<SOLDELIN.Enums.DorviRixWheelSurfaceType> ();
            SetWheelType (wheelType);
            // Adds every defined surface member that shares at least one bit with surfaceType. A
            // zero-valued member is never added, and a defined combined member is added if it
            // overlaps. Example: with members 1 and 2, an input of 3 adds both.
            foreach (var surface in (SOLDELIN.Enums.DorviRixWheelSurfaceType[])System.Enum.GetValues (typeof (SOLDELIN.Enums.DorviRixWheelSurfaceType))) {
                if ((surfaceType & surface) != 0) {
                    GetSurfaceTypes ().Add (surface);
                }
            }
            WheelWaveHeight = waveHeight;
            WheelWidth = width;
            // ToArray copies the sequence into a new array, so later changes to the source don't
            // reach this wheel; a null sequence throws ArgumentNullException.
            SetDiameters (System.Linq.Enumerable.ToArray (diameters));
        }

        public bool Matches (SOLDELIN.Enums.DorviRixWheelType wheelType, SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight, SOLDELIN.Enums.DorviRixWheelWidth width)
        {
            if (GetWheelType () != wheelType) {
                return false;
            }
            // Contains needs an exact listed value, so a combined surface value matches only if
            // that combination is itself a defined member that was added.
            if (!GetSurfaceTypes ().Contains (surfaceType)) {
                return false;
            }
            if (WheelWaveHeight != waveHeight) {
                return false;
            }
            if (WheelWidth != width) {
                return false;
            }
            return true;
        }
    }
}
