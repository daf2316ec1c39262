// Stand-in for the product's hidden resources (the default licence document and the texts of
// the FENLANIX resource set). They are not in the tree: each hidden resource yields nothing.
namespace NORLELIN.Properties
{
    internal static class Resources
    {
        internal static string LocalizedText10()
        {
            return string.Empty;
        }
    }
}

namespace Resources
{
    internal static class FENLANIXResources
    {
        internal static string MIS_AppNoHomologada
        {
            get { return string.Empty; }
        }
    }
}
