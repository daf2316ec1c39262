namespace SOLDELIN.Entities
{
    /// <summary>
    /// A delegate of the barometric press update event
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="BarometricPressureChangedEventArgs"/> instance containing the event data.</param>
    public delegate void BarometricPressureUpdated(object sender,BarometricPressureChangedEventArgs args);
}
