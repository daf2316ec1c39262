/*
 * Evaluates a polynomial at x from coefficients ordered highest degree first.
 */
namespace PolynomialMath
{
    internal abstract class SharedInstanceHolder
    {
        internal static double EvaluatePolynomial(double x, params double[] factors)
        {
            double result = default;
            foreach (var factor in factors)
            {
                // Horner's rule: for factors 2, 3 at x=4, result goes 0, 2, 11; no factors gives
                // 0.
                result = result * x + factor;
            }

            return result;
        }
    }
}
