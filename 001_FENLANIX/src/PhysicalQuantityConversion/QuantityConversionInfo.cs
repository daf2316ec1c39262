using FENLANIX.Component.PhysicalQuantities;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;


namespace PhysicalQuantityConversion
{
    /// <summary>
    /// All fields are readonly and set only in the constructor, so an instance never changes after
    /// creation.
    /// </summary>
    internal class QuantityConversionInfo
    {
        private readonly string fromUnit;
        private readonly string toUnit;
        private readonly ConvertPhysicalQuantity converter;
        private readonly PhysicalQuantityType quantityType;
        private readonly bool isHidden;

        /// <summary>
        /// Units created without the isHidden argument are not hidden, since it defaults to false.
        /// Arguments are stored unchecked, so a null converter or fromUnit is kept and returned as is.
        /// </summary>
        internal QuantityConversionInfo(string fromUnit, string toUnit, ConvertPhysicalQuantity converter, PhysicalQuantityType quantityType, bool isHidden = false)
        {
            this.fromUnit = fromUnit;
            this.toUnit = toUnit;
            this.converter = converter;
            this.quantityType = quantityType;
            this.isHidden = isHidden;
        }

        public string GetFromUnit()
        {
            return fromUnit;
        }

        public string GetToUnit()
        {
            return toUnit;
        }

        public ConvertPhysicalQuantity GetConverter()
        {
            return converter;
        }

        public PhysicalQuantityType GetQuantityType()
        {
            return quantityType;
        }

        public bool GetIsHidden()
        {
            return isHidden;
        }
    }
}
