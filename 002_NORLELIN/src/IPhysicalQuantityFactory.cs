using System;

using NORLELIN.Abstracts;
using NORLELIN.Helper.Converter;
using NORLELIN.Helper.Converter.Enums;

namespace K7qoLNIwb0FQb6tgCc
{
    interface IPhysicalQuantityFactory : IPhysicalQuantitiesProvider
    {
        /// <summary>
        /// When omitted, type defaults to UNDEFINED; both units are passed as strings.
        /// </summary>
        PhysicalQuantity ConvertToPhysicalQuantity(String fromUnit, String toUnit, double value, PhysicalQuantityType type = PhysicalQuantityType.UNDEFINED);
    }
}
