// Stand-in for the product's hidden string table (Lookup.LocalizedStrings). The real table is not
// in the tree and is not decoded here: every key yields a neutral placeholder made from the key
// alone, which parses as a Guid and is a valid XML name.
namespace Lookup
{
    internal static class LocalizedStrings
    {
        internal static string GetString(int key)
        {
            return "a" + key.ToString("x31");
        }
    }
}
