/*
 * COM-visible event data for a barometric pressure change: the new pressure and a flag telling
 * whether it is standard.
 */
using System;
using System.Runtime.InteropServices;

using FENLANIX.Component.PhysicalQuantities.Entities;

namespace NORLELIN.Abstracts.EventArgs
{
    [ComVisible(true)]
    [Guid("B965001F-E770-45CC-A843-1218CC8CA3EB")]
    public interface IBarometricPressureChangedEventArgs
    {
        PhysicalQuantity Value { get; }

        Boolean IsStandard { get; }
    }
}
