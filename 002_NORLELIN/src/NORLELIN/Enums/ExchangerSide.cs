namespace NORLELIN.Enums
{
    /// <summary>
    /// The air side of the exchanger a calculation step is for.
    /// </summary>
    internal enum ExchangerSide
    {
        Supply,
        Exhaust
    }
}
