/*
 * Closes the generic range over PhysicalQuantity for COM clients through
 * IEldaRiaComponentRangePhysicalQuantity. It adds no members, and both bounds hold the type's
 * default until set.
 */
using System;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities.Public
{
	[Guid("F79BDB35-21F5-4AE2-9F03-EC4389AE0375"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IEldaRiaComponentRangePhysicalQuantity))]
	public class EldaRiaComponentRangePhysicalQuantity : EldaRiaComponentRange<PhysicalQuantity>, IEldaRiaComponentRangePhysicalQuantity
	{
		public EldaRiaComponentRangePhysicalQuantity()
		{ }
	}
}
