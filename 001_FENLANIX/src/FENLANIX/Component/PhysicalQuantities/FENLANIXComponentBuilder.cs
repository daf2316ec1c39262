using FENLANIX.Component.PhysicalQuantities.Abstract;

namespace FENLANIX.Component.PhysicalQuantities
{
   /// <summary>
   /// Builds the physical-quantities component for a calculator.
   /// </summary>
   public class FENLANIXComponentBuilder
   {
      public IPhysicalQuantitiesProvider Build()
      {
         return new PhysicalQuantitiesProvider();
      }
   }
}
