namespace FENLANIX.Component.PhysicalQuantities.Entities
{
    /// <summary>
    /// Represents a method for converting value between physical quantities.
    /// </summary>
    /// <param name="value">Input to convert.</param>
    /// <returns>Converted value.</returns>
    public delegate double ConvertPhysicalQuantity(double value);
}
