using NORLELIN.Helper.Converter.Enums;

namespace NORLELIN.Helper.Converter
{
    /// <summary>
    /// An immutable pairing of a unit string with the quantity type it measures.
    /// </summary>
    public class PhysicalQuantityTypeRelation
    {
        public string Measure { get; private set; }
        public PhysicalQuantityType Type { get; private set; }

        public PhysicalQuantityTypeRelation(string measure, PhysicalQuantityType type)
        {
            Measure = measure;
            Type = type;
        }
    }
}
