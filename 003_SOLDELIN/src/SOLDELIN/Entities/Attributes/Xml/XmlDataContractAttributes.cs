/*
 * Declares attributes that tag classes and properties with XML data-contract names and version
 * strings. Each stores its constructor arguments in readonly object fields and casts them back to
 * string on read, so values are fixed once applied. Only XmlDataContractAttribute and
 * XmlPropertyDataContract may appear more than once on the same target.
 */
using System;
namespace SOLDELIN.Entities.Attributes.Xml
{
    /// <summary>
    /// AllowMultiple lets one class carry several name and version pairs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal class XmlDataContractAttribute : Attribute
    {
        private readonly object _name;
        private readonly object _version;
        public string Name
        {
            get
            {
                // The cast cannot fail because the constructor only stores strings; a null
                // argument reads back as null.
                return (string)_name;
            }
        }
        public string Version
        {
            get
            {
                return (string)_version;
            }
        }
        public XmlDataContractAttribute(string name, string version)
        {
            _name = name;
            _version = version;
        }
    }
    [AttributeUsage(AttributeTargets.Class)]
    internal class XmlEntityCollectionDataContractAttribute : Attribute
    {
        private readonly object _version;
        public string Version
        {
            get
            {
                return (string)_version;
            }
        }
        public XmlEntityCollectionDataContractAttribute(string version)
        {
            _version = version;
        }
    }
    /// <summary>
    /// Has no state; it marks a property only by being present.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class XmlPropertyCollectionDataContractAttribute : Attribute
    {
        public XmlPropertyCollectionDataContractAttribute()
        {
        }
    }
    /// <summary>
    /// Unlike its siblings this class has no Attribute suffix, so it is applied by its full name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    internal class XmlPropertyDataContract : Attribute
    {
        private readonly object _name;
        public string Name
        {
            get
            {
                return (string)_name;
            }
        }
        public XmlPropertyDataContract(string name)
        {
            _name = name;
        }
    }
    [AttributeUsage(AttributeTargets.Class)]
    internal class XmlProtocolDataContractAttribute : Attribute
    {
        private readonly object _version;
        public XmlProtocolDataContractAttribute(string version)
        {
            _version = version;
        }
        public string Version
        {
            get
            {
                return (string)_version;
            }
        }
    }
}
