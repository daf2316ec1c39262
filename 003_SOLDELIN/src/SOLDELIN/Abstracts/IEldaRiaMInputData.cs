using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Enums;
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Contains all input data of a rotary heat exchanger calculation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5E981EB2-AD48-4BEB-B97B-4D4A51A626DD")]
    public interface IEldaRiaMInputData
    {
        /// <summary>
        /// Gets or sets a value indicating whether theoretical calculation is allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if theoretical calculation is allowed; otherwise, <c>false</c>.
        /// </value>
        bool AllowTheoreticalCalculation{ get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether standard airflow is used instead of airflow
        /// </summary>
        /// <value>
        /// <c>true</c> if use standard airflow is set as airflow; otherwise, <c>false</c>.
        /// </value>
        bool UseStandardAirflow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether OACF correction is used for calculations
        /// </summary>
        /// <value>
        /// <c>true</c> if OACF correction is used for calculations; otherwise, <c>false</c>.
        /// </value>
        bool UseOACFCorrection { get; set; }

        /// <summary>
        /// Configuration of the rotary heat input.
        /// </summary>
        IEldaRiaInputConfiguration InputConfiguration
        {
            // Settable, so the whole configuration can be replaced, not only changed in place.
            get;  set;
        }

        /// <summary>
        /// Price configuration. 
        /// </summary>
        /// <remarks>
        /// Attention: Do not confuse this with <see cref="IDorviRixResultPriceInfo">result price informations</see>.        
        /// </remarks>
        IDorviRixInputPriceConfiguration PriceConfiguration
        {
            // This is the price request. Computed prices are returned through PriceInfo on the
            // result data.
            get;  set;
        }

        /// <summary>
        /// Gets or sets the season.
        /// </summary>
        /// <value>
        /// The season.
        /// </value>
        DorviRixSeason Season
        {
            // The season is part of the input, so changing it requires a new calculation.
            get;set;
        }

        /// <summary>
        /// Gets or sets the project informations.
        /// </summary>
        /// <value>
        /// The project informations.
        /// </value>
        IEldaRiaProjectInfo ProjectInfo
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the pressure difference of the filters.
        /// </summary>
        /// <value>
        /// The pressure difference.
        /// </value>
        PhysicalQuantity PressureDifference
        {
            // The filter pressure difference is carried as a PhysicalQuantity, so its unit travels
            // with it.
            get; set;
        }


        /// <summary>
        /// Airflow of the supply air.
        /// </summary>
        PhysicalQuantity S_Airflow
        {
            // Whether this value or a standard airflow is used depends on UseStandardAirflow.
            get; set;
        }

        /// <summary>
        /// Massflow of the supply air.
        /// </summary>
        PhysicalQuantity S_Massflow
        {
            get; set;
        }

        /// <summary>
        /// Relative humidity of the supply air.
        /// </summary>
        PhysicalQuantity S_RelativeHumidity
        {
            get; set;
        }

        /// <summary>
        /// Temperature of the supply air.
        /// </summary>
        PhysicalQuantity S_Temperature
        {
            get; set;
        }

        /// <summary>
        /// Airflow of the extract air.
        /// </summary>
        PhysicalQuantity E_Airflow
        {
            // Whether this value or a standard airflow is used depends on UseStandardAirflow.
            get; set;
        }

        /// <summary>
        /// Massflow of the extract air.
        /// </summary>
        PhysicalQuantity E_Massflow
        {
            get; set;
        }

        /// <summary>
        /// Relative humidity of the extract air.
        /// </summary>
        PhysicalQuantity E_RelativeHumidity
        {
            get; set;
        }

        /// <summary>
        /// Temperature of the extract air.
        /// </summary>
        PhysicalQuantity E_Temperature
        {
            get; set;
        }
    }
}
