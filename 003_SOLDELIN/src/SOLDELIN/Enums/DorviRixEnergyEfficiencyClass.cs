/*
 * Lists the energy-efficiency classes H1 to H5 plus None, each tagged with a metadata code string.
 */
using Annotations;
using System;

namespace SOLDELIN.Enums
{
    [Flags]
    public enum DorviRixEnergyEfficiencyClass
    {
        /// <summary>
        /// No specific class.
        /// </summary>
        [MetadataAttribute("NA", null, true)]
        None = 0,
        /// <summary>
        /// The second metadata argument falls from 74 at H1 to 59 at H5. The third argument is
        /// false for every class except None.
        /// </summary>
        [MetadataAttribute("H1", 74, false)]
        H1 = 1,
        [MetadataAttribute("H2", 70, false)]
        H2 = 2,
        [MetadataAttribute("H3", 65, false)]
        H3 = 4,
        [MetadataAttribute("H4", 60, false)]
        H4 = 6,
        [MetadataAttribute("H5", 59, false)]
        H5 = 8
    }
}
