/*
 * Declares the private backing fields of the COM-visible DorviRixInputData class, which is exposed
 * through the IDorviRixInputData default interface; the accessors that read and write each field,
 * and the calculations built on them, are in the other partial declaration of the same class.
 */
#pragma warning disable
namespace SOLDELIN.Entities.Public.Input
{
    using System.Xml.Serialization;
    using SOLDELIN.Abstracts;
    using SOLDELIN.Enums;

    /// <remarks/>
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IDorviRixInputData))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("78158B6A-2676-4C7A-B863-46EA475F186E")]
    public partial class DorviRixInputData {
        
        /// <summary>
        /// The S_ and E_ fields form two matching sets of airflow, massflow, relative humidity and
        /// temperature values, and the ratio properties divide each E_ value by its S_ counterpart.
        /// </summary>
        private double s_AirflowField;

        private double s_MassflowField;

        private double s_RelativeHumidityField;

        private double s_TemperatureField;

        private double e_AirflowField;

        private double e_MassflowField;

        private double e_RelativeHumidityField;

        private double e_TemperatureField;

        private bool isEN308Field;

        private double barometricPressureField;

        private double heightAboveSeaLevelField;

        private bool useStandardAirflowField;

        private bool useOACFCorrectionField;

        private bool allowTheoreticalCalculationField;

        private IEldaRiaInputConfiguration inputConfigurationField;

        private IDorviRixInputPriceConfiguration priceConfigurationField;

        private DorviRixSeason seasonField;

        private IEldaRiaProjectInfo projectInfoField;

        private double pressureDifferenceField;
    }
}
