namespace ComponentKind
{
    /// <summary>
    /// The licence table that a price or weight line comes from.
    /// </summary>
    internal enum LicenseCellRange
    {
        Wheel,
        MotorDrive,
        Casing
    }
}
