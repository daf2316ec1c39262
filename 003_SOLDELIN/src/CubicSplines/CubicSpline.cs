namespace CubicSplines
{
#region Using Directives

using System;

#endregion

/// <summary>
/// Represents a natural cubic spline.
/// </summary>
internal class CubicSpline
{
#region Static, Constant, and Readonly Fields

/// <summary>
/// x-coordinates.
/// </summary>
private readonly double[] XCoordinates;

/// <summary>
/// y-coordinates.
/// </summary>
private readonly double[] YCoordinates;

/// <summary>
/// First-order coefficients of each segment.
/// </summary>
private readonly double[] FirstDerivatives;

/// <summary>
/// Second-order coefficients of each segment.
/// </summary>
private readonly double[] SecondDerivatives;

/// <summary>
/// Third-order coefficients of each segment.
/// </summary>
private readonly double[] ThirdDerivatives;

#endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CubicSpline"/> class.
    /// </summary>
    /// <param name="x">Keys</param>
    /// <param name="y">Values</param>
    internal CubicSpline(double[] x, double[] y)
    {
        // initialize constants
        var sz = x.Length;
        // The x array is kept by reference while y is copied, so later changes to the caller's x
        // array alter evaluation; x must be sorted ascending for the binary search.
        this.XCoordinates = x;
        this.YCoordinates = new double[sz];
        this.FirstDerivatives = new double[sz];
        this.SecondDerivatives = new double[sz];
        this.ThirdDerivatives = new double[sz];
        Array.Copy(y, this.YCoordinates, sz);

        // difference between points
        var dif = new double[sz - 1];
        // Needs at least two points; with one point the arrays have negative or zero length and
        // the loops below misbehave.
        for (var i = 0; i < sz - 1; i++)
        {
            dif[i] = x[i + 1] - x[i];
        }

        var h1 = new double[sz];
        for (var i = 1; i < sz - 1; i++)
        {
            // Interior right-hand side only; indices 0 and sz-1 stay zero, which gives the natural
            // end condition of zero curvature.
            h1[i] = 3 / dif[i] * (this.YCoordinates[i + 1] - this.YCoordinates[i]) - 3 / dif[i - 1] * (this.YCoordinates[i] - this.YCoordinates[i - 1]);
        }

        // gaussian elimination
        var l0 = new double[sz];
        var h0 = new double[sz];
        var z = new double[sz];
        l0[0] = 1.0;
        for (var i = 1; i < sz - 1; i++)
        {
            // Forward sweep of the tridiagonal solve; x[i+1]-x[i-1] equals dif[i-1]+dif[i].
            l0[i] = 2 * (x[i + 1] - x[i - 1]) - (dif[i - 1] * h0[i - 1]);
            h0[i] = dif[i] / l0[i];
            z[i] = (h1[i] - dif[i - 1] * z[i - 1]) / l0[i];
        }

        // cubic spline coefficients
        l0[sz - 1] = 1.0;

        // Back substitution from the end, where SecondDerivatives[sz-1] stays zero; each segment's
        // linear and cubic coefficients depend on the next index.
        for (var i = sz - 2; i >= 0; i--)
        {
            this.SecondDerivatives[i] = z[i] - h0[i] * this.SecondDerivatives[i + 1];
            FirstDerivatives[i] = (YCoordinates[i + 1] - YCoordinates[i]) / dif[i] - dif[i] * (this.SecondDerivatives[i + 1] + 2 * this.SecondDerivatives[i]) / 3;
            ThirdDerivatives[i] = (this.SecondDerivatives[i + 1] - this.SecondDerivatives[i]) / (3 * dif[i]);
        }
    }

#endregion

    #region Methods

    /// <summary>
    /// Evaluate.
    /// </summary>
    /// <param name="x">The x-coordinate.</param>
    /// <returns>The function value of x.</returns>
    internal double Evaluate(double x)
    {
        // find which spline can be used to compute this x
        var i = this.GetLowerBound(x);
        var d = x - this.XCoordinates[i];
        // Horner form of y + b*d + c*d^2 + e*d^3 for segment i.
        return ((((this.ThirdDerivatives[i] * d) + this.SecondDerivatives[i]) * d) + this.FirstDerivatives[i]) * d +
               this.YCoordinates[i];
    }

    /// <summary>
    /// Return index of largest element in XCoordinates no greater than x, limited to the last segment.
    /// </summary>
    /// <param name="x">The x-coordinate.</param>
    /// <returns>The index.</returns>
    private int GetLowerBound(double x)
    {
        var result = Array.BinarySearch(this.XCoordinates, x);
        if (result < 0)
        {
            // A miss returns the complement of the insertion point, so one less is the segment to
            // the left.
            result = ~result - 1;
        }

        if (result < 0)
        {
            // Values below the first knot extrapolate with the first segment.
            result = 0;
        }

        if (result >= this.XCoordinates.Length - 1)
        {
            // Values at or past the last knot use the last segment, so index i+1 always exists.
            result = this.XCoordinates.Length - 2;
        }

        return result;
    }

#endregion
}
}
