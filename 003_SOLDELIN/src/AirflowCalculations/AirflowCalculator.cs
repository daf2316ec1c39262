/*
 * Computes air states for the supply and exhaust sides of a wheel from one result object, which
 * the code reads both as DorviRixInputData and as DorviRixResultData. The constructor fixes the
 * face area once from the configured wheel diameter and creates an SI-unit PsychroLib calculator.
 * Each Calculate method treats the entered airflow as either the standard or the actual volume. It
 * derives the other volume through mass flow, using the fixed 1.204 factor or the moist-air
 * density from temperature, relative humidity and barometric pressure, and divides both volumes by
 * the face area for velocities. The air-exchange methods turn mass flows already stored in the
 * result object into volume flows.
 */
namespace AirflowCalculations
{
    class AirflowCalculator
    {
        /// <summary>
        /// Holds the object passed to the constructor. Every access casts it to DorviRixInputData
        /// or DorviRixResultData, so it must be usable as both, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private object data;

        /// <summary>
        /// Returns the hub diameter on the same scale as wheelDiameterMM / 1000: 0.1 up to 1600 mm
        /// and 0.18 up to 5000 mm. Larger values throw ArgumentOutOfRangeException, and so does
        /// NaN, because every comparison with it is false.
        /// </summary>
        internal static double GetHubDiameter (double wheelDiameterMM)
        {
            if (wheelDiameterMM <= 1600.0) {
                return 0.1;
            }
            if (wheelDiameterMM <= 5000.0) {
                return 0.18;
            }
            throw new System.ArgumentOutOfRangeException ("wheelDiameterMM");
        }

        internal static double CalculateRingArea (double wheelDiameterMM)
        {
            // Half of the annulus area π/4·(D² − d²), where D is the diameter divided by 1000.
            // Example: 1200 mm gives D = 1.2 and d = 0.1, so π·(1.44 − 0.01)/8 ≈ 0.5616. At 100 mm
            // the result is 0, and below that it is negative.
            return 3.141592653589793 * (System.Math.Pow (wheelDiameterMM / 1000.0, 2.0) - System.Math.Pow (GetWheelHubDiameter (wheelDiameterMM), 2.0)) / 8.0;
        }

        /// <summary>
        /// Face area computed once in the constructor and fixed for the object's life; GetVelocity
        /// divides by it.
        /// </summary>
        private double wheelArea;

        /// <summary>
        /// PsychroLib in SI units: temperatures in °C, pressure in Pa, humidity ratio in kg/kg and
        /// density in kg/m³.
        /// </summary>
        private PsychroLib.Psychrometrics psychrometrics;

        internal AirflowCalculator (ref SOLDELIN.Entities.Internal.DorviRixResultData resultData)
        {
            data = resultData;
            psychrometrics = new PsychroLib.Psychrometrics (PsychroLib.UnitSystem.SI);
            // Reads InputConfiguration.Wheel.WheelDiameter through the static casts below. A
            // diameter above 5000 makes the constructor throw via GetHubDiameter.
            wheelArea = CalculateWheelArea (GetWheelDiameter (GetWheelConfiguration (((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).InputConfiguration)));
        }

        private double GetSupplyHumidityRatio ()
        {
            // Relative humidity is stored as a percentage while PsychroLib takes a fraction, so 55
            // becomes 0.55.
            return psychrometrics.GetHumRatioFromRelHum (GetSupplyTemperature (data), GetSupplyRelativeHumidity (data) / 100.0, GetBarometricPressure (data));
        }

        private double GetSupplyDensity ()
        {
            // Density at supply temperature, supply humidity ratio and barometric pressure; both
            // supply Calculate methods depend on it.
            return psychrometrics.GetMoistAirDensity (((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).S_Temperature, GetSupplyHumidityRatio (), GetBarometricPressure (data));
        }

        internal DorviRixMeasurements.RheologyReading CalculateSupplyFromStandardAirflow ()
        {
            var state = new DorviRixMeasurements.RheologyReading ();
            // The entered supply airflow is taken as the standard volume, and mass flow is that
            // volume times the fixed 1.204.
            state.StandardAirflow = ((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).S_Airflow;
            state.Massflow = ((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).S_Airflow * 1.2039999961853027;
            state.VelocityFaceStandardAirflow = GetVelocity (GetSupplyAirflow (data));
            // Actual volume is mass divided by the density at real supply conditions. Example:
            // 1000 entered gives a mass of 1204, and with a density of 1.1 the actual airflow is
            // about 1094.5.
            state.ActualAirflow = state.Massflow / GetSupplyDensity ();
            state.VelocityFaceActualAirflow = GetVelocity (state.ActualAirflow);
            return state;
        }

        /// <summary>
        /// Works in the reverse direction from the standard-airflow state. The airflow is stored as is, the
        /// mass comes from the actual supply density, and the other volume is that mass divided by
        /// 1.204.
        /// </summary>
        internal DorviRixMeasurements.RheologyReading CalculateSupplyFromActualAirflow ()
        {
            var state = new DorviRixMeasurements.RheologyReading ();
            state.ActualAirflow = GetSupplyAirflow (data);
            // Example: 1000 entered with a density of 1.1 gives a mass of 1100 and a standard
            // airflow of 1100 / 1.204 ≈ 913.6.
            state.Massflow = GetSupplyAirflow (data) * GetSupplyDensity ();
            state.VelocityFaceActualAirflow = GetVelocity (((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).S_Airflow);
            state.StandardAirflow = state.Massflow / 1.2039999961853027;
            state.VelocityFaceStandardAirflow = GetVelocity (state.StandardAirflow);
            return state;
        }

        private double GetExhaustHumidityRatio ()
        {
            // Same percentage-to-fraction step as on the supply side, using exhaust temperature
            // and exhaust humidity.
            return psychrometrics.GetHumRatioFromRelHum (((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).E_Temperature, GetExhaustRelativeHumidity (data) / 100.0, GetBarometricPressure (data));
        }

        private double GetExhaustDensity ()
        {
            return psychrometrics.GetMoistAirDensity (GetExhaustTemperature (data), GetExhaustHumidityRatio (), GetBarometricPressure (data));
        }

        /// <summary>
        /// Same steps as CalculateSupplyFromStandardAirflow, using exhaust airflow and exhaust density.
        /// </summary>
        internal DorviRixMeasurements.RheologyReading CalculateExhaustFromStandardAirflow ()
        {
            var state = new DorviRixMeasurements.RheologyReading ();
            state.StandardAirflow = GetExhaustAirflow (data);
            state.Massflow = GetExhaustAirflow (data) * 1.2039999961853027;
            state.VelocityFaceStandardAirflow = GetVelocity (GetExhaustAirflow (data));
            state.ActualAirflow = state.Massflow / GetExhaustDensity ();
            state.VelocityFaceActualAirflow = GetVelocity (state.ActualAirflow);
            return state;
        }

        /// <summary>
        /// Same steps as CalculateSupplyFromActualAirflow, using exhaust airflow and exhaust density.
        /// </summary>
        internal DorviRixMeasurements.RheologyReading CalculateExhaustFromActualAirflow ()
        {
            var state = new DorviRixMeasurements.RheologyReading ();
            state.ActualAirflow = GetExhaustAirflow (data);
            state.Massflow = GetExhaustAirflow (data) * GetExhaustDensity ();
            state.VelocityFaceActualAirflow = GetVelocity (GetExhaustAirflow (data));
            state.StandardAirflow = state.Massflow / 1.2039999961853027;
            state.VelocityFaceStandardAirflow = GetVelocity (state.StandardAirflow);
            return state;
        }

        private double GetVelocity (double airflow)
        {
            // Divides by 3600 times the face area. Example: 2000 with an area of 0.5616 gives 2000
            // / (3600 × 0.5616) ≈ 0.989. A zero area gives infinity, or NaN for zero airflow.
            return airflow / (3600.0 * wheelArea);
        }

        private double GetAirExchangeHumidityRatio ()
        {
            // Uses S_AE_Temperature and S_AE_RelativeHumidity from the result part of data, with
            // the input's barometric pressure.
            return psychrometrics.GetHumRatioFromRelHum (GetAirExchangeTemperature (data), ((SOLDELIN.Entities.Internal.DorviRixResultData)data).S_AE_RelativeHumidity / 100.0, GetBarometricPressure (data));
        }

        private double GetAirExchangeDensity ()
        {
            return psychrometrics.GetMoistAirDensity (GetAirExchangeTemperature (data), GetAirExchangeHumidityRatio (), ((SOLDELIN.Entities.Public.Input.DorviRixInputData)data).BarometricPressure);
        }

        internal double GetAirExchangeVolumeFlow ()
        {
            // Reads S_AE_Massflow at call time, so the result fields must already hold values;
            // nothing in this class sets them.
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)data).S_AE_Massflow / GetAirExchangeDensity ();
        }

        private double GetExhaustAirExchangeHumidityRatio ()
        {
            return psychrometrics.GetHumRatioFromRelHum (GetExhaustAirExchangeTemperature (data), GetExhaustAirExchangeRelativeHumidity (data) / 100.0, GetBarometricPressure (data));
        }

        private double GetExhaustAirExchangeDensity ()
        {
            return psychrometrics.GetMoistAirDensity (GetExhaustAirExchangeTemperature (data), GetExhaustAirExchangeHumidityRatio (), GetBarometricPressure (data));
        }

        internal double GetExhaustAirExchangeVolumeFlow ()
        {
            // Exhaust counterpart: E_AE_Massflow divided by the density at E_AE_Temperature and
            // E_AE_RelativeHumidity, with the same precondition that the result fields are already
            // set.
            return GetExhaustAirExchangeMassflow (data) / GetExhaustAirExchangeDensity ();
        }

        /// <summary>
        /// Thin wrapper over GetHubDiameter, so it throws for diameters above 5000 mm.
        /// </summary>
        internal static double GetWheelHubDiameter (double wheelDiameterMM)
        {
            return GetHubDiameter (wheelDiameterMM);
        }

        /// <summary>
        /// Returns the Wheel member as object; GetWheelDiameter then casts it to the wheel
        /// configuration interface.
        /// </summary>
        internal static object GetWheelConfiguration (object configuration)
        {
            return ((SOLDELIN.Abstracts.IEldaRiaInputConfiguration)configuration).Wheel;
        }

        internal static double GetWheelDiameter (object wheel)
        {
            return ((SOLDELIN.Abstracts.IEldaRiaInputWheelConfiguration)wheel).WheelDiameter;
        }

        internal static double CalculateWheelArea (double wheelDiameterMM)
        {
            return CalculateRingArea (wheelDiameterMM);
        }

        /// <summary>
        /// These static readers cast their argument to DorviRixInputData and return one field; an
        /// argument of another type throws InvalidCastException.
        /// </summary>
        internal static double GetSupplyTemperature (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).S_Temperature;
        }

        internal static double GetSupplyRelativeHumidity (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).S_RelativeHumidity;
        }

        internal static double GetBarometricPressure (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).BarometricPressure;
        }

        internal static double GetSupplyAirflow (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).S_Airflow;
        }

        /// <summary>
        /// These setters assign through a cast to RheologyReading. C# rejects assignment to the
        /// result of an unboxing conversion, so RheologyReading must be a class, and writes reach
        /// the passed object.
        /// </summary>
        internal static void SetStateVelocityFaceStandardAirflow (object state, double value)
        {
            ((DorviRixMeasurements.RheologyReading)state).VelocityFaceStandardAirflow = value;
        }

        internal static double GetStateMassflow (object state)
        {
            return ((DorviRixMeasurements.RheologyReading)state).Massflow;
        }

        internal static void SetStateActualAirflow (object state, double value)
        {
            ((DorviRixMeasurements.RheologyReading)state).ActualAirflow = value;
        }

        internal static double GetStateActualAirflow (object state)
        {
            return ((DorviRixMeasurements.RheologyReading)state).ActualAirflow;
        }

        internal static void SetStateVelocityFaceActualAirflow (object state, double value)
        {
            ((DorviRixMeasurements.RheologyReading)state).VelocityFaceActualAirflow = value;
        }

        internal static void SetStateMassflow (object state, double value)
        {
            ((DorviRixMeasurements.RheologyReading)state).Massflow = value;
        }

        internal static void SetStateStandardAirflow (object state, double value)
        {
            ((DorviRixMeasurements.RheologyReading)state).StandardAirflow = value;
        }

        internal static double GetStateStandardAirflow (object state)
        {
            return ((DorviRixMeasurements.RheologyReading)state).StandardAirflow;
        }

        internal static double GetExhaustRelativeHumidity (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).E_RelativeHumidity;
        }

        internal static double GetExhaustTemperature (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).E_Temperature;
        }

        internal static double GetExhaustAirflow (object input)
        {
            return ((SOLDELIN.Entities.Public.Input.DorviRixInputData)input).E_Airflow;
        }

        /// <summary>
        /// Air-exchange readers cast to DorviRixResultData instead of the input type.
        /// </summary>
        internal static double GetAirExchangeTemperature (object result)
        {
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)result).S_AE_Temperature;
        }

        internal static double GetExhaustAirExchangeTemperature (object result)
        {
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)result).E_AE_Temperature;
        }

        internal static double GetExhaustAirExchangeRelativeHumidity (object result)
        {
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)result).E_AE_RelativeHumidity;
        }

        internal static double GetExhaustAirExchangeMassflow (object result)
        {
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)result).E_AE_Massflow;
        }
    }
}
