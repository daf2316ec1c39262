using FENLANIX.Component.PhysicalQuantities.Enums;
using NORLELIN.Enums;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Global constants for the NordeVex.Core and related projects
    /// </summary>
	public sealed class Constants
	{
        
        /// <summary>
        /// Defines the distance between the plates in the heat exchanger
        /// </summary>
		public const double PLATES_DISTANCE = 2.1;		
	}
}
