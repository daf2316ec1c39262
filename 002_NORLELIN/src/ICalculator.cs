/// <summary>
/// Declares a two-argument and a one-argument operation, each returning a double.
/// </summary>
interface ICalculator
{

    double Blend(double first, double second);

    double Normalize(double value);
}
