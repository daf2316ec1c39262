/*
 * Pairs the input data of a calculation with the result it produced, so event handlers receive
 * both together. The two references are set once in the constructor and only read afterwards.
 */
using System;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public.Result;

namespace SOLDELIN.Entities
{
    public class CalculationCompletedEventArgs : System.EventArgs
    {
        ///==============================================================================
        public EldaRiaMInputData Input
        {
            get
            {
                return input;
            }
        }

        ///------------------------------------------------------------------------------
        public DorviRixMResultData Result
        {
            get
            {
                return result;
            }
        }

        private readonly EldaRiaMInputData input;
        private readonly DorviRixMResultData result;

        ///==============================================================================
        public CalculationCompletedEventArgs(EldaRiaMInputData input, DorviRixMResultData result)
            : base()
        {
            // Neither argument is checked, so a null input or result passes straight through to
            // the Input and Result getters.
            this.input = input;
            this.result = result;
        }
    }
}
