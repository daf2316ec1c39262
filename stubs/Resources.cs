// Stand-in for the product's hidden resources (the default licence document and the texts of
// the FENLANIX resource set). They are not in the tree: each hidden resource yields nothing.
// SOLDELIN's too: its default licence (Resources.Resources) and licence template (Properties.Resources).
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

    internal static class Resources
    {
        internal static string License_Data_Default
        {
            get { return string.Empty; }
        }
    }
}

namespace SOLDELIN.Properties
{
    internal static class Resources
    {
        internal static string DORVIRIX_LICENSE_Standard_License_Default__without_prices
        {
            get { return string.Empty; }
        }
    }
}
