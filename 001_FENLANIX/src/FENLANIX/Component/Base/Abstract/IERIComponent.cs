using System.Runtime.InteropServices;

namespace FENLANIX.Component.Base.Abstract
{
    /// <summary>
    /// Marks a component that a host program can be handed.
    /// </summary>
    [ComVisible(true)]
    public interface IERIComponent
    {
    }
}
