/*
 * COM-visible read-only contract exposing a single total price as a double.
 */
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    [ComVisible(true)]
    [Guid("D1995C28-FDF3-44F8-B0C1-3032EBD207A9")]
    public interface IDorviRixPriceInfo
    {
        double TotalPrice
        {
            get;
        }
    }
}
