/*
 * Pairs a measure string with a PhysicalQuantityType through IPhysicalQuantityTypeRelation. The
 * public constructor sets both values once and does not check them.
 */
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Entities
{
    public class PhysicalQuantityTypeRelation : IPhysicalQuantityTypeRelation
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
