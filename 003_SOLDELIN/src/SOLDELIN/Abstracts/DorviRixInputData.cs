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

	/// <summary>
	/// Interface for the DORVIRIX input data for all calculation scenarios.
	/// </summary>
	[ComVisible(true)]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
	[GuidAttribute("6372A45F-40FA-41AF-A508-7FA9364AD82B")]
	public interface IDorviRixInputData
	{
		/// <summary>
		/// The DORVIRIX rotary recuperator project info.
		/// </summary>
		IEldaRiaProjectInfo ProjectInfo { get; set; }

		/// <summary>
		/// The DORVIRIX rotary recuperator configration and measurment points.
		/// </summary>
		IEldaRiaInputConfiguration InputConfiguration { get; set; }

		/// <summary>
		/// The DORVIRIX rotary recuperator price configuration.
		/// </summary>
		IDorviRixInputPriceConfiguration PriceConfiguration { get; set; }
		/// <summary>
		/// Gets or sets the DORVIRIX calculation season.
		/// </summary>
		DorviRixSeason Season { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use or not the standard airflow in calculations.
		/// </summary>
		bool UseStandardAirflow { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use or not the OACF correction in climate calculations.
		/// </summary>
		bool UseOACFCorrection { get; set; }

		/// <summary>
		/// Gets the DORVIRIX real purge or disbalance airflow ratio.
		/// </summary>
		float AirflowRatio { get; }

		/// <summary>
		/// Gets or sets a value indicating whether to allow or not the theoretical model calculation.
		/// </summary>
		bool AllowTheoreticalCalculation { get; set; }

		/// <summary>
		/// Gets a value indicating whether the calculation should be executed in massflow or airflow mode.
		/// </summary>
		bool IsMassflow { get; }

		/// <summary>
		/// Gets a value indicating whether the calculation should be executed using or not measured airflow data.
		/// </summary>
		bool IsDisbalance { get; }

		/// <summary>
		/// The DORVIRIX calculation barometric pressure [Pa].
		/// </summary>
		double BarometricPressure { get; set; }

		/// <summary>
		/// The DORVIRIX calculation height above the sea level [m].
		/// </summary>
		double HeightAboveSeaLevel { get; set; }

		/// <summary>
		/// The DORVIRIX supply airflow [m³/s].
		/// </summary>
		double S_Airflow { get; set; }

		/// <summary>
		/// The DORVIRIX supply massflow [kg/s].
		/// </summary>
		double S_Massflow { get; set; }

		/// <summary>
		/// The DORVIRIX supply relative humidity [%].
		/// </summary>
		double S_RelativeHumidity { get; set; }

		/// <summary>
		/// The DORVIRIX supply temperature [°C].
		/// </summary>
		double S_Temperature { get; set; }

		/// <summary>
		/// The DORVIRIX exhaust airflow [m³/s].
		/// </summary>
		double E_Airflow { get; set; }

		/// <summary>
		/// The DORVIRIX exhaust massflow [kg/s].
		/// </summary>
		double E_Massflow { get; set; }

		/// <summary>
		/// The DORVIRIX exhaust relative humidity [%].
		/// </summary>
		double E_RelativeHumidity { get; set; }

		/// <summary>
		/// The DORVIRIX exhaust temperature [°C].
		/// </summary>
		double E_Temperature { get; set; }

		/// <summary>
		/// The DORVIRIX supply pressure difference over the recuperator [Pa].
		/// </summary>
		double PressureDifference { get; set; }
	}

	/// <summary>
	/// Interface for the DORVIRIX input price configuration data for all calculation scenarios.
	/// </summary>
	[ComVisible(true)]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("32C75BF0-BB6B-4A4E-844B-A33E624D5F46")]
	public interface IDorviRixInputPriceConfiguration
	{
		/// <summary>
		/// Gets or sets the currency [CurrencyCultureInfo].
		/// </summary>
		System.Globalization.CultureInfo CurrencyCultureInfo { get; set; }

		/// <summary>
		/// Gets or sets the currency to EUR coefficient.
		/// </summary>
		double EuroToCurrencyCoefficient
		{
			// The interface is dispatch-only, so COM clients bind to this property by name at run
			// time. Renaming it or changing its double type breaks those clients without any
			// compile error on their side.
			get;
			// The contract puts no range on the value. Zero, negative or NaN values pass the
			// signature, so each implementation decides whether to reject them.
			set;
		}
	}
}
