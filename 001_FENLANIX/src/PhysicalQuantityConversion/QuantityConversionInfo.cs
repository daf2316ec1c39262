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
        private readonly string name;
        private readonly string symbol;
        private readonly ConvertPhysicalQuantity converter;
        private readonly PhysicalQuantityType quantityType;
        private readonly bool isEnabled;

        /// <summary>
        /// Units created without the isEnabled argument are disabled, since it defaults to false.
        /// Arguments are stored unchecked, so a null converter or name is kept and returned as is.
        /// </summary>
        internal QuantityConversionInfo(string name, string symbol, ConvertPhysicalQuantity converter, PhysicalQuantityType quantityType, bool isEnabled = false)
        {
            this.name = name;
            this.symbol = symbol;
            this.converter = converter;
            this.quantityType = quantityType;
            this.isEnabled = isEnabled;
        }

        public string GetName()
        {
            return name;
        }

        public string GetSymbol()
        {
            return symbol;
        }

        public ConvertPhysicalQuantity GetConverter()
        {
            return converter;
        }

        public PhysicalQuantityType GetQuantityType()
        {
            return quantityType;
        }

        public bool GetIsEnabled()
        {
            return isEnabled;
        }
    }
}
