namespace Calculations
{
    /// <summary>
    /// The part of a priced result that a price item belongs to.
    /// </summary>
    internal enum CalculationResult
    {
        Exchanger,
        Bypass,
        Dampers,
        ReturnAirDamper
    }
}
