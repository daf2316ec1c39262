/*
 * Holds the product codes, protection class and specifications of a COM-visible electrical
 * component. Its copy gets its own specifications object instead of sharing the original's.
 */
using SOLDELIN.Abstracts;
using System;
using System.Runtime.InteropServices;

namespace SOLDELIN.Entities
{
    [ComVisible(true)]
    [Guid("2A5D22F4-2BE8-4B47-A593-F7C6280BD2F2")]
    [ComDefaultInterface(typeof(IEldaRiaElectricalComponent))]
    public class EldaRiaElectricalComponent : IEldaRiaElectricalComponent
    {
        private IEldaRiaElectricalComponentSpecifications _eliectricalSpecifications;
        private string _internalProductCode;
        private string _productCode;
        private string _protectionClass;

        public IEldaRiaElectricalComponentSpecifications ElectricalSpecifications
        {
            get => _eliectricalSpecifications;
            set => _eliectricalSpecifications = value;
        }

        /// <summary>
        /// Hidden from COM; returns the specifications as the concrete class, or null when none are
        /// set or they are another implementation of the interface.
        /// </summary>
        [ComVisible(false)]
        public EldaRiaElectricalComponentSpecifications ElectricalSpecificationsObject => ElectricalSpecifications as EldaRiaElectricalComponentSpecifications;

        public string InternalProductCode { get => _internalProductCode; set => _internalProductCode = value; }

        public string ProductCode { get => _productCode; set => _productCode = value; }

        public string ProtectionClass { get => _protectionClass; set => _protectionClass = value; }

        public object Clone()
        {
            var clone = MemberwiseClone() as EldaRiaElectricalComponent;
            if (clone == null) return MemberwiseClone();
            // MemberwiseClone left the clone pointing at the original's specifications, so they
            // are replaced with a separate copy; editing one no longer changes the other.
            if (clone.ElectricalSpecifications != null) clone.ElectricalSpecifications = ElectricalSpecifications.Clone() as EldaRiaElectricalComponentSpecifications;
            return clone;
        }
    }
}
