/*
 * Holds a project's name and customer as settable strings, both null until assigned, and exposes
 * them to COM through the IEldaRiaProjectInfo interface. Clone returns a shallow copy.
 */
using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// RHE user's project info.
    /// </summary>
    [Serializable]
    [ComDefaultInterface(typeof(IEldaRiaProjectInfo))]
    [Guid("9A5CCC9C-0BD0-48E4-9D39-D80681313A5D")]
    [ComVisible(true)]
    public sealed class EldaRiaProjectInfo : IEldaRiaProjectInfo
    {
        /// <summary>
        /// Project name.
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        private string name = null;

        /// <summary>
        /// Customer name.
        /// </summary>
        public string Customer { get { return this.customer; } set { this.customer = value; } }

        private string customer = null;

        /// <summary>
        /// MemberwiseClone copies both string references; strings are immutable, so assigning Name
        /// on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
