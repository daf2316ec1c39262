/*
 * Carries a barometric pressure reading to event handlers, with a flag saying whether that reading
 * is non-standard. Both values are fixed at construction and exposed only through read-only
 * properties.
 */
using System;
using FENLANIX.Component.PhysicalQuantities.Entities;

namespace SOLDELIN.Entities
{
    public class BarometricPressureChangedEventArgs : System.EventArgs
    {
        ///==============================================================================
        public PhysicalQuantity ActualValue
        {
            get
            {
                return current;
            }
        }

        ///------------------------------------------------------------------------------
        public bool IsNotStandard
        {
            get
            {
                return isNotStandard;
            }
        }

        /// <summary>
        /// The fields are readonly, so the reading and flag cannot be reassigned after
        /// construction, and every handler given this instance reads the same pair.
        /// </summary>
        private readonly PhysicalQuantity current;
        private readonly bool isNotStandard;

        ///==============================================================================
        public BarometricPressureChangedEventArgs(PhysicalQuantity current, bool isNotStandard)
            : base()
        {
            this.current = current;
            this.isNotStandard = isNotStandard;
        }

    }
}
