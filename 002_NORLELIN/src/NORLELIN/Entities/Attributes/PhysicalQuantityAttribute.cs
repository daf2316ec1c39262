using System;

using FENLANIX.Component.PhysicalQuantities.Enums;

namespace NORLELIN.Entities.Attributes
{
    /// <summary>
    /// The physical quantity a double property holds, so that it can be converted between units.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class PhysicalQuantityAttribute : Attribute
    {
        internal PhysicalQuantityAttribute(PhysicalQuantityType physicalQuantityType)
        {
            PhysicalQuantityType = physicalQuantityType;
        }

        internal PhysicalQuantityType PhysicalQuantityType { get; }
    }
}
