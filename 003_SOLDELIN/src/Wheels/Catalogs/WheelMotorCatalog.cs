using System.Collections.Generic;
using SOLDELIN.Enums;
using Wheels.Combinations;

namespace Wheels.Catalogs
{
    /// <summary>
    /// Dictionary of <see cref="WheelMotorCombination"/> elements
    /// </summary>
    internal class WheelMotorCatalog
    {
        private Dictionary<string, WheelMotorCombination> _coffKeys;
        /// <summary>
        /// Initializes the data structure of this class.
        /// </summary>
        /// <param name="list">List that needs to be processed</param>
        public WheelMotorCatalog(IEnumerable<WheelMotorCombination> list)
        {
            // Keys come from ToKey, so lookups must build the key the same way.
            _coffKeys = new Dictionary<string, WheelMotorCombination>();
            foreach (var temp in list)
            {
                // Dictionary.Add throws ArgumentException on a duplicate surface/drive pair, so
                // the list must hold each pair once. A null list throws when enumerated.
                _coffKeys.Add(temp.ToKey(), temp);
            }
        }

        /// <summary>
        /// Checks in the cache if it contains information for the wheel surface type and motor DriveType. If yes it returns
        /// clone of those informations. If not it returns null.
        /// </summary>
        /// <param name="wheelSurfaceType">wheel surface type that either works with the cached data or not</param>
        /// <param name="motorDriveType">motor drive type that either works with the cached data or not</param>
        /// <returns>Returns the information or if there are no information for the type null</returns>
        public WheelMotorCombination Find(DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType)
        {
            // A throwaway instance with zero values, built only so the lookup key is formed by the
            // same ToKey as the stored entries.
            var retKey = new WheelMotorCombination(wheelSurfaceType, motorDriveType);
            WheelMotorCombination temp;
            _coffKeys.TryGetValue(retKey.ToKey(), out temp);
            if (temp != null)
            {
                // Callers receive a copy, so the catalog entry is never shared with them.
                return temp.Clone();
            }
            // A missing combination is reported as null rather than by an exception, so callers
            // must check for it.
            return null;
        }
    }
}
