/*
 * Builds a CounterflowCalculator for COM clients through ICounterflowPlatformBuilder and disposes
 * it along with the builder. The constructor calls EmptyHost.Initialize before any Build call.
 * Each Build replaces the held calculator, so Dispose releases only the latest one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Hosting;
using Counterflow.Calculation;
using NORLELIN.Abstracts;

namespace NORLELIN {
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICounterflowPlatformBuilder))]
    [Guid("20FF9B51-8652-4012-AC55-C1A1D8F18CBA")]
    [ComVisible(true)]
    public class NordeVexPlatformBuilder : ICounterflowPlatformBuilder, IDisposable {
        private CounterflowCalculator _platform;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NordeVexPlatformBuilder() {
            EmptyHost.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICounterflowCalculator Build() {
            _platform = new CounterflowCalculator();
            return _platform;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            // If Build was never called, the null-conditional call makes this a no-op, and
            // clearing the field makes a repeated Dispose do nothing.
            _platform?.Dispose();
            _platform = null;
        }
    }
}
