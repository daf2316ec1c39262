/*
 * COM-visible, read-only event data pairing the input given to a calculation with the result it
 * produced.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Entities;

namespace NORLELIN.Abstracts.EventArgs
{
    [ComVisible(true)]
    [Guid("45803C68-02CC-45A2-9ECB-1426BCDB3FC2")]
    public interface ICalculationComplitedEventArgs
    {
        NordeVexInputData Input { get; }

        NordeVexMResultData Result { get; }
    }
}
