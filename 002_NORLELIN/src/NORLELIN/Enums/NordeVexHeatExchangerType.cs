using Lookup;

namespace NORLELIN.Enums
{
    /// <summary>
    /// The model prefixes the catalogue gives each exchanger family; the licence keeps one price
    /// table per family.
    /// </summary>
    internal static class NordeVexHeatExchangerType
    {
        internal static readonly string COUNTERFLOW = LocalizedStrings.GetString(7050);

        internal static readonly string COUNTERFLOW_K = LocalizedStrings.GetString(7060);

        internal static readonly string COUNTERFLOW_I = LocalizedStrings.GetString(7124);
    }
}
