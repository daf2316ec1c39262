/*
 * Closes the generic range over double for COM clients through IEldaRiaComponentRangeDouble,
 * adding no members of its own.
 */
using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

namespace SOLDELIN.Entities.Public
{
	[Guid("E7FF3334-2E3E-4199-9049-0FAFA87DB84F"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IEldaRiaComponentRangeDouble))]
	public class EldaRiaComponentRangeDouble : EldaRiaComponentRange<double>, IEldaRiaComponentRangeDouble
	{
		public EldaRiaComponentRangeDouble()
		{ }
	}
}
