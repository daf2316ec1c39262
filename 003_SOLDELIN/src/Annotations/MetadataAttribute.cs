/*
 * Holds a label, an arbitrary payload and an enabled flag, all set once by the constructor and
 * read back through methods rather than properties.
 */
using System;
namespace Annotations
{
    internal class MetadataAttribute : Attribute
    {
        private readonly string edString;
        private readonly bool edBool;
        private readonly object edObject;
        public string Label()
        {
            return edString;
        }
        public bool Enabled()
        {
            return edBool;
        }
        public object Payload()
        {
            return edObject;
        }
        public bool PayloadIsNull()
        {
            return Payload() == null;
        }
        /// <summary>
        /// With no arguments the attribute is enabled and both label and payload are null.
        /// </summary>
        public MetadataAttribute(string label = null, object payload = null, bool enabled = true)
        {
            edString = label;
            edBool = enabled;
            edObject = payload;
        }
    }
}
