/*
 * Creates one DorviRixCalculator on first use and returns that same instance from every Build call
 * until Dispose releases it.
 */
using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using DorviRixCalculation;

namespace SOLDELIN
{
    /// <summary>
    /// 計算エンジンを生成するためのクラスです。
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IDorviRixPlatformBuilder))]
    [ComDefaultInterface(typeof(IDorviRixPlatformBuilder))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("24bb9b41-6652-3312-ac56-f1b1d8f55cbb")]
    public class DorviRixPlatformBuilder : IDorviRixPlatformBuilder, IDisposable
    {
        private DorviRixCalculator calculator;

        /// <summary>
        /// 計算エンジンを取得する。未生成の場合は生成する。
        /// </summary>
        public IDorviRixCalculator Build()
        {
            // After Dispose clears the field, the next Build creates a new calculator.
            if (calculator == null)
            {
                calculator = new DorviRixCalculator();
            }
            return calculator;
        }

        public void Dispose()
        {
            // A second Dispose finds the field null and does nothing.
            if (calculator != null)
            {
                calculator.Dispose();
            }
            calculator = null;
        }
    }
}
