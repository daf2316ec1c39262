using System;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Attributes
{
   /// <summary>
   /// Marks a property that holds a value of the given physical quantity type.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property)]
   public class PhysicalQuantityAttribute : Attribute
   {
      public PhysicalQuantityAttribute(PhysicalQuantityType physicalQuantityType)
      {
         PhysicalQuantityType = physicalQuantityType;
      }

      public PhysicalQuantityType PhysicalQuantityType { get; }
   }
}
