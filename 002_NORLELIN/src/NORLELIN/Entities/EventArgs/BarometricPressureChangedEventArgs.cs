/*
 * Carries a barometric pressure value to handlers, with a flag telling whether it is the standard
 * pressure; both are set once by the internal constructor and never change.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Abstracts.EventArgs;
using FENLANIX.Component.PhysicalQuantities.Entities;

namespace NORLELIN.Entities.EventArgs
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class BarometricPressureChangedEventArgs : System.EventArgs, IBarometricPressureChangedEventArgs
    {
        internal BarometricPressureChangedEventArgs(PhysicalQuantity value, bool isStandard)
        {
            Value = value;
            IsStandard = isStandard;
        }

        public PhysicalQuantity Value { get; }

        public Boolean IsStandard { get; }
    }
}
