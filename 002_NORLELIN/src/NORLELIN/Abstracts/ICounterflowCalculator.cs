/*
 * Main calculation entry point: a disposable, dispatch-only COM interface. It exposes input
 * limits, barometric pressure, license, unit and model providers, four events, airflow and
 * massflow converters, two Calculate overloads, a dimensions query and a pressure setter.
 * Calculate turns a NordeVexInputData into a NordeVexMResultData. Since it extends IDisposable,
 * whoever obtains an instance, for example through ICounterflowPlatformBuilder.Build, has Dispose
 * to call.
 */
namespace NORLELIN.Abstracts
{
	using FENLANIX.Component.PhysicalQuantities.Abstract;
	using NORLELIN.Entities;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// InterfaceIsIDispatch exposes the members to COM through late binding only, so COM clients
	/// call them by name rather than through a vtable.
	/// </summary>
	[Guid("7FE89398-00BF-460C-8E53-8FBCDA2EA21C"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICounterflowCalculator : IDisposable
	{
		/// <summary>
		/// Limits come in minimum and maximum pairs for pressure difference, barometric pressure,
		/// temperature and airflow, while MaximumHeatExchangerTotalWidth stands alone. Each uses
		/// the fully spelled FENLANIX PhysicalQuantity type.
		/// </summary>
		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MinimumPressureDifference { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MaximumPressureDifference { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity BarometricPressure { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity StandardBarometricPressure { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MaximumBarometricPressure { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MinimumBarometricPressure { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MinimumTemperature { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MaximumTemperature { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MinimumAirflow { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MaximumAirflow { get; }

		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity MaximumHeatExchangerTotalWidth { get; }

		/// <summary>
		/// The three providers are get-only, so callers reach them through the calculator instead
		/// of assigning them.
		/// </summary>
		ICounterflowLicenceProvider LicenseProvider { get; }
		
		IPhysicalQuantitiesProvider PhysicalQuantitiesProvider { get; }

		ICounterflowModelsProvider ModelsProvider { get; }
		
		/// <summary>
		/// OnCalculationCompleted
		/// </summary>
		event CalculationCompletedEventHandler OnCalculationCompleted;

		/// <summary>
		/// OnExceptionCatched
		/// </summary>
		event ExceptionCatchedEventHandler OnExceptionCatched;

		/// <summary>
		/// OnMessageSent
		/// </summary>
		event MessageSentEventHandler OnMessageSent;

		/// <summary>
		/// OnBarometricPressureChanged
		/// </summary>
		event BarometricPressureChangedEventHandler OnBarometricPressureChanged;
		
		/// <summary>
		/// ConvertAirlfowToMassflow
		/// </summary>
		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity ConvertAirlfowToMassflow(double value);

		/// <summary>
		/// ConvertMassflowToAirlfow
		/// </summary>
		FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity ConvertMassflowToAirlfow(double value);

		/// <summary>
		/// Calculates the counterflow with specified input data and returns result.
		/// </summary>
		/// <param name="data">Input data.</param>
		/// <returns>
		/// Result data.
		/// </returns>
		NORLELIN.Entities.NordeVexMResultData Calculate(NORLELIN.Entities.NordeVexInputData data);
		/// <summary>
		/// Takes the same input as the single-argument overload but also returns a
		/// NordeVexOperationMessage through an out parameter.
		/// </summary>
		NORLELIN.Entities.NordeVexMResultData Calculate(NORLELIN.Entities.NordeVexInputData data, out NORLELIN.Entities.NordeVexOperationMessage message);

		/// <summary>
		/// GetExchangerPhysicalDimensions
		/// </summary>
		NORLELIN.Abstracts.Entities.ICounterflowExchangerDimensions GetExchangerPhysicalDimensions(NORLELIN.Entities.NordeVexInputData data);
		
		/// <summary>
		/// ChangeBarometricPressure
		/// </summary>
		bool ChangeBarometricPressure(double value);
	}
}
