using System;

namespace NORLELIN.Entities.Attributes
{
    /// <summary>
    /// The letter code an enum value adds to the description code, when it is included. The
    /// description and the last flag are not read by the library.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class DescriptionCodeFieldAttribute : Attribute
    {
        internal DescriptionCodeFieldAttribute(string prefix, string description, bool isIncludeToDescriptionCode, bool isVisible)
        {
            Prefix = prefix;
            IsIncludeToDescriptionCode = isIncludeToDescriptionCode;
        }

        internal string Prefix { get; }

        internal bool IsIncludeToDescriptionCode { get; }
    }
}
