// Stand-in for the host program's start-up hook. The libraries run inside a host that is not
// part of this tree; here there is nothing to start.
namespace App.Hosting
{
    internal static class EmptyHost
    {
        internal static void Initialize()
        {
        }
    }
}
