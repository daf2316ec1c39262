/*
 * Delegate type for handlers receiving a sender and calculation completion data.
 */
using NORLELIN.Entities.EventArgs;

namespace NORLELIN.Entities
{
    public delegate void CalculationCompletedEventHandler(object sender, CalculationCompletedEventArgs e);
}
