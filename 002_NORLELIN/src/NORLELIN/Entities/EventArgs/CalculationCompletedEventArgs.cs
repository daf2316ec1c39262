/*
 * Hands handlers the input and the result of a finished calculation; both are fixed at
 * construction, and only code inside the assembly can create one.
 */
using System.Runtime.InteropServices;

using NORLELIN.Abstracts.EventArgs;

namespace NORLELIN.Entities.EventArgs
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class CalculationCompletedEventArgs : System.EventArgs, ICalculationComplitedEventArgs
    {
        internal CalculationCompletedEventArgs(NordeVexInputData input, NordeVexMResultData result)
        {
            Input = input;
            Result = result;
        }

        public NordeVexInputData Input { get; }

        public NordeVexMResultData Result { get; }
    }
}
