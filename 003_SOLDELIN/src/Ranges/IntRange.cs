namespace Ranges
{
/// <summary>
/// An inclusive range of integers.
/// </summary>
internal readonly struct IntRange
{
#region Static, Constant, and Readonly Fields

/// <summary>
/// The first value of the range.
/// </summary>
public readonly int Start;

/// <summary>
/// The last value of the range.
/// </summary>
public readonly int End;

/// <summary>
/// The tolerance.
/// </summary>
public readonly float Tolerance;

#endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="IntRange"/> struct.
    /// </summary>
    /// <param name="start">The first value.</param>
    /// <param name="end">The last value.</param>
    /// <param name="tolerance">The tolerance.</param>
    public IntRange(int start, int end, float tolerance)
    {
        // No ordering is enforced, so Start greater than End gives a range that contains nothing.
        this.Start = start;
        this.End = end;
        this.Tolerance = tolerance;
    }

#endregion

    #region Methods

    /// <summary>
    /// Determines whether the value lies within the range.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>True if the value is between start and end, inclusive.</returns>
    public bool Contains(int value)
    {
        // Both ends are inclusive; Tolerance plays no part here. With Start 3 and End 5, values 3,
        // 4 and 5 are contained.
        if (value < this.Start)
        {
            return false;
        }

        return value <= this.End;
    }

#endregion
}
}
