using SOLDELIN.Abstracts;
using System;

namespace DorviRixCalculation
{
    /// <summary> 
    /// Hlavní třída RHE výpočetního jádra
    /// </summary>
    partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
    }
}
