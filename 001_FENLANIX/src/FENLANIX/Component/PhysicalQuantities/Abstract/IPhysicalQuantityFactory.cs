/*
 * Declares a factory contract that extends the quantities provider with one conversion from a
 * value and two unit strings.
 */
using System;

using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Abstract
{
    interface IPhysicalQuantityFactory : IPhysicalQuantitiesProvider
    {
        /// <summary>
        /// The type argument defaults to UNDEFINED, so callers may omit it.
        /// </summary>
        PhysicalQuantity ConvertToPhysicalQuantity(String fromUnit, String toUnit, double value, PhysicalQuantityType type = PhysicalQuantityType.UNDEFINED);
    }
}
