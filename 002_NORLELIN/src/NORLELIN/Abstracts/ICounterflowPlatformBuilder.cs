/*
 * Builds an ICounterflowCalculator. The interface is dual, so COM clients may bind early or late,
 * and the result is IDisposable.
 */
namespace NORLELIN.Abstracts
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("C6B090C6-F568-4962-8955-815FC14F34B4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICounterflowPlatformBuilder
    {
        /// <summary>
        /// Build
        /// </summary>
        ICounterflowCalculator Build();
    }
}
