namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate that will be triggered after a successful calculation.
    /// </summary>
    /// <param name="sender">The object that is fireing the event.</param>
    /// <param name="args">Calculation event arguments.</param>
    public delegate void CalculationCompleted( object sender, CalculationCompletedEventArgs args);
}
