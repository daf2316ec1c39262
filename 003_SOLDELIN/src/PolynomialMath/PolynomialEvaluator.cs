namespace PolynomialMath
{

    /// <summary>
    /// Shared polynomial helper; abstract with only static members, so it is called through the
    /// type and never instantiated.
    /// </summary>
    internal abstract class PolynomialEvaluator
    {

        #region general

        /// <summary>
        /// Calculates the Hornerized polynom based on the given factors
        /// </summary>
        /// <param name="input">value to calculate for</param>
        /// <param name="factors">the factors of the polynom, from the highest power down to the constant term</param>
        /// <returns>Polynom result based on input for the given factors</returns>
        internal static double EvaluatePolynomial(double input, params double[] factors)
        {
            // Starting at zero lets the first pass yield the leading factor unchanged, which
            // Horner's scheme needs.
            double result = 0d;
            var factorsArray = factors;

            // Factors run from the highest power down. For factors 2, 3, 4 at input 5: 2, then 13,
            // then 69, matching 2·25 + 3·5 + 4. No factors returns zero.
            for (int i = 0; i < factorsArray.Length; i++)
            {
                var factor = factorsArray[i];
                result = result * input + factor;
            }

            return result;
        }
        #endregion general
    }

}
