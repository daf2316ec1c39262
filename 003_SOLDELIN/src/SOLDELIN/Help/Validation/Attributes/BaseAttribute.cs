using System;

namespace SOLDELIN.Help.Validation.Attributes
{
    /// <summary>
    /// Bázová třída pro atributy
    /// </summary>
    public class BaseAttribute : Attribute
    {
    }
}
