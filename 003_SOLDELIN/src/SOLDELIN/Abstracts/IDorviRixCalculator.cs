namespace SOLDELIN.Abstracts
{
	using System;
	using System.Runtime.InteropServices;

	using SOLDELIN.Entities;
	using SOLDELIN.Entities.Public;
	using SOLDELIN.Entities.Public.Input;
	using SOLDELIN.Entities.Public.Result;
	using SOLDELIN.Enums;

	using FENLANIX.Component.PhysicalQuantities.Abstract;
	using FENLANIX.Component.PhysicalQuantities.Entities;

	/// <summary>
	/// DORVIRIX calculation interface.
	/// </summary>
	[ComVisible(true)]
	[Guid("77971A3E-BCBA-4238-9DEA-7CE0F10BC02C")]
	public interface IDorviRixCalculator : IDisposable
	{
		/// <summary>
		/// Gets the FENLANIX.Component.License.IntuLicense.License provider used in DORVIRIX calculation.
		/// </summary>
		IDorviRixLicenceProvider LicenseProvider { get; }

		/// <summary>
		/// Gets the FENLANIX.Component.PhysicalQuantities.Abstract.IPhysicalQuantityCalculator provider used in the DORVIRIX calculation.
		/// </summary>
		/// <value>
		/// The physical quantities provider.
		/// </value>
		IPhysicalQuantitiesProvider PhysicalQuantitiesProvider { get; }

		/// <summary>
		/// Converts the airflow to massflow.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		PhysicalQuantity ConvertAirlfowToMassflow(double value);

		/// <summary>
		/// Converts the massflow to airflow.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		PhysicalQuantity ConvertMassflowToAirlfow(double value);

		/// <summary>
		/// Occurs when a message is sent from the DORVIRIX.
		/// </summary>
		event MessageSent OnMessageSent;

		/// <summary>
		/// Calculates the DORVIRIX results for the specific calculation scenario.
		/// </summary>
		/// <param name="data">The DORVIRIX input data.</param>
		/// <returns>
		/// The DORVIRIX results.
		/// </returns>
		DorviRixMResultData Calculate(DorviRixInputData data);

		/// <summary>
		/// Gets all DORVIRIX components.
		/// </summary>
		/// <returns></returns>
		DorviRixComponents GetComponents(DorviRixInputData data = null);

		/// <summary>
		/// Occurs when the barometric presure is updated.
		/// </summary>
		event BarometricPressureUpdated OnBarometricPressureUpdated;

		/// <summary>
		/// Changes the barometric pressure.
		/// </summary>
		/// <param name="value">The new barometric pressure in Pa.</param>
		/// <returns></returns>
		bool ChangeBarometricPressure(double value);

		/// <summary>
		/// Occurs when a calculation is completed.
		/// </summary>
		event CalculationCompleted OnCalculationCompleted;

		/// <summary>
		/// Occurs when a exception is catched.
		/// </summary>
		event ExceptionCatched OnExceptionCatched;
	}
}
