/*
 * Lists exchanger models as one read-only ICounterflowModel array, which
 * ICounterflowCalculator.ModelsProvider hands out.
 */
using NORLELIN.Abstracts.Entities;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts
{
	/// <summary>
	/// ICounterflowModelsProvider
	/// </summary>
	[Guid("7BEF17C6-A973-45F9-BD61-DD3189AE81E0"), ComVisible(true)]
	public interface ICounterflowModelsProvider
	{
		ICounterflowModel[] Models { get; }
	}
}
