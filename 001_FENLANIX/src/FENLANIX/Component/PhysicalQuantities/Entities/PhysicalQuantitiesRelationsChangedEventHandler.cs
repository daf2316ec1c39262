namespace FENLANIX.Component.PhysicalQuantities.Entities
{
    /// <summary>
    /// Represents the method that will handle the physical quantity event raised by an provider.
    /// </summary>
    /// <param name="sender">Provider.</param>
    /// <param name="e">Physical quantity relation event arguments.</param>
    public delegate void PhysicalQuantitiesRelationsChangedEventHandler(object sender, PhysicalQuantityEventArgs e);
}
