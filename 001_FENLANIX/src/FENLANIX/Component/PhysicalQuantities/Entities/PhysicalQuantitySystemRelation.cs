/*
 * Pairs a measure string with a PhysicalQuantitiesSystem. Both values are fixed once built, and
 * the constructor is internal, so only code in this assembly can create instances.
 */
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Entities
{
    public class PhysicalQuantitySystemRelation
    {
        private readonly string mMeasure;
        private readonly PhysicalQuantitiesSystem mSystem;

        public string Measure
        {
            get { return mMeasure; }
        }

        public PhysicalQuantitiesSystem System
        {
            get { return mSystem; }
        }

        internal PhysicalQuantitySystemRelation(string measure, PhysicalQuantitiesSystem system)
        {
            mMeasure = measure;
            mSystem = system;
        }
    }
}
