/*
 * Delegate type for handlers receiving a sender and barometric pressure change data.
 */
using NORLELIN.Entities.EventArgs;

namespace NORLELIN.Entities
{
    public delegate void BarometricPressureChangedEventHandler(object sender, BarometricPressureChangedEventArgs e);
}
