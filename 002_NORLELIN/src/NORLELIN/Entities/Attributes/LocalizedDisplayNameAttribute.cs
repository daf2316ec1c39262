using System;
using System.ComponentModel;

namespace NORLELIN.Entities.Attributes
{
    /// <summary>
    /// Display name given by its resource key; the key itself is the name shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        internal LocalizedDisplayNameAttribute(string key)
            : base(key)
        {
        }
    }
}
