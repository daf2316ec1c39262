using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Electrical component of motor drive
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("875BF342-BCBA-4024-9E57-4DB7BAD07109")]
    public interface IEldaRiaElectricalComponent : ICloneable
    {
        /// <summary>
        /// Electrical specification of the component.
        /// </summary>
        IEldaRiaElectricalComponentSpecifications ElectricalSpecifications
        {
            get;
            // Settable, so a clone of the component may or may not share this specification
            // object, depending on the Clone implementation.
            set;
        }

        /// <summary>
        /// Internal product code of the component.
        /// </summary>
        string InternalProductCode
        {
            get;
            // Kept apart from ProductCode, so internal and official codes can differ for the same
            // component.
            set;
        }

        /// <summary>
        /// Official product code of the component.
        /// </summary>
        string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Protection class of the component
        /// </summary>
        string ProtectionClass
        {
            get;
            // Held as a string, so no format is enforced by the type.
            set;
        }
    }

}
