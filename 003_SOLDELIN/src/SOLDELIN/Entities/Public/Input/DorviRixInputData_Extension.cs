/*
 * Implements IDorviRixInputData and ICloneable on top of the backing fields, mostly through plain
 * get/set properties, several of them tagged with a PhysicalQuantityAttribute type such as
 * airflow, massflow, percent, temperature or pressure. Read-only properties compare the E_ values
 * with the S_ values: AirflowRatio feeds IsDisbalance, and IsMassflow guards MassflowRatio. The
 * internal wheel helpers form a chain in which GetAnnularWheelArea combines GetOuterWheelRadius,
 * taken from the wheel diameter, with GetInnerWheelRadius, which halves the factor that
 * GetWheelFactor picks by surface type and radius. Nothing derived is cached, so every result
 * reflects the current field values.
 */
using System;
using System.Collections.Generic;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Entities.Public;

namespace SOLDELIN.Entities.Public.Input
{
    using SOLDELIN.Abstracts;
    using SOLDELIN.Enums;

    /// <summary>
    /// Definiert die Methoden und Eigenschaften der IDorviRixInputData-Schnittstelle.
    /// </summary>
    /// <since>2008-06-23</since>
    public partial class DorviRixInputData : IDorviRixInputData, System.ICloneable
    {
        #region ICloneable Member

        /// <summary>
        /// The copy is a new DorviRixInputData that receives every writable property of this
        /// instance through ObjectExtension.Copy; the configuration objects are shared, not cloned.
        /// </summary>
        public object Clone()
        {
            return this.Copy(new DorviRixInputData());
        }

        #endregion
        
        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.AIRFLOW)]
        public double S_Airflow
        {
            get { return s_AirflowField; }
            set
            {
                s_AirflowField = value;
            }
        }

        public float AirflowRatio
        {
	        // Computed in double, then cast to float; for example, E_Airflow 900 and S_Airflow
	        // 1000 give 0.9. When S_Airflow is 0 the double division yields infinity or NaN rather
	        // than throwing, and the cast keeps that value.
	        get {return (float) (E_Airflow / S_Airflow) ;}
        }

        public bool IsDisbalance
        {
            // An exact float comparison, so only a ratio that is exactly 1 (e.g. 1000/1000) counts
            // as balanced; 0.9 or any rounding difference reports true.
            get { return AirflowRatio != 1 ;}
        }

        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MASSFLOW)]
        public double S_Massflow
        {
            get { return s_MassflowField; }
            set
            {
                s_MassflowField = value;
            }
        }
        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PERCENT)]
        public double S_RelativeHumidity
        {
            get { return s_RelativeHumidityField; }
            set
            {
                s_RelativeHumidityField = value;
            }
        }
        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.TEMPERATURE)]
        public double S_Temperature
        {
            get { return s_TemperatureField; }
            set { s_TemperatureField = value; }
        }
        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.AIRFLOW)]
        public double E_Airflow
        {
            get { return e_AirflowField; }
            set
            {
                e_AirflowField = value;
            }
        }

        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MASSFLOW)]
        public double E_Massflow
        {
            get { return e_MassflowField; }
            set
            {
                e_MassflowField = value;
            }
        }

        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PERCENT)]
        public double E_RelativeHumidity
        {
            get { return e_RelativeHumidityField; }
            set
            {
                e_RelativeHumidityField = value;
            }
        }
        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.TEMPERATURE)]
        public double E_Temperature
        {
            get { return e_TemperatureField; }
            set { e_TemperatureField = value; }
        }

        public bool IsEN308
        {
            get { return isEN308Field; }
            set
            {
                isEN308Field = value;
            }
        }

        public double BarometricPressure
        {
            get { return barometricPressureField; }
            set {
                    barometricPressureField = value; 
                }
        }

        public double HeightAboveSeaLevel
        {
            get { return heightAboveSeaLevelField; }
            set { heightAboveSeaLevelField = value; }
        }

        public bool UseStandardAirflow
        {
            get { return useStandardAirflowField; }
            set { useStandardAirflowField = value; }
        }

        public bool UseOACFCorrection
        {
            get { return useOACFCorrectionField; }
            set { 
                useOACFCorrectionField = value;
            }
        }

        public bool AllowTheoreticalCalculation
        {
            get { return allowTheoreticalCalculationField; }
            set { 
                    allowTheoreticalCalculationField = value;
                }
        }

        /// <summary>
        /// Only checks for null, so an implementation of IEldaRiaInputConfiguration of any type
        /// counts as present.
        /// </summary>
        internal bool HasInputConfiguration()
        {
            return InputConfiguration != null;
        }

        internal bool HasPriceConfiguration()
        {
            return PriceConfiguration != null;
        }

        public IEldaRiaInputConfiguration InputConfiguration
        {
            get { return inputConfigurationField; }
            set { inputConfigurationField = value; }
        }

        /// <summary>
        /// Hidden from COM because it exposes the concrete class; it shares inputConfigurationField
        /// with InputConfiguration rather than holding a copy.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public EldaRiaInputConfiguration InputConfigurationObject
        {
            // The `as` cast returns null when the stored configuration is another implementation
            // of the interface, even though HasInputConfiguration would report true.
            get { return InputConfiguration as EldaRiaInputConfiguration; }
            set
            {
                InputConfiguration = value;
            }
        }

        public IDorviRixInputPriceConfiguration PriceConfiguration
        {
            get { return priceConfigurationField; }
            set { priceConfigurationField = value; }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public DorviRixInputPriceConfiguration PriceConfigurationObject
        {
            // Same pattern as InputConfigurationObject: null when PriceConfiguration holds a
            // different implementation, and the setter writes the shared field.
            get { return PriceConfiguration as DorviRixInputPriceConfiguration; }
            set
            {
                PriceConfiguration = value;
            }
        }

        public DorviRixSeason Season
        {
            get { return seasonField; }
            set { seasonField = value; }
        }

        public IEldaRiaProjectInfo ProjectInfo
        {
            get { return projectInfoField; }
            set { projectInfoField = value; }
        }

        [PhysicalQuantityAttribute(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.PRESSURE)]
        public double PressureDifference
        {
            get { return pressureDifferenceField; }
            set { pressureDifferenceField = value; }
        }

        public bool IsMassflow
        {
            get
            {
                // Both massflows must be strictly positive; a zero or negative value on either
                // side means massflows are not in use.
                if (S_Massflow <= 0)
                    return false;
                if (E_Massflow <= 0)
                    return false;
                return true;
            }
        }

        public float MassflowRatio
        {
            get
            {
                // Returning 0 here keeps the division below from running with a non-positive
                // S_Massflow; for example, 1.2 over 1.5 gives 0.8.
                if (!IsMassflow)
                    return 0f;
                return (float)(E_Massflow / S_Massflow);                
            }
        }
        /// <summary>
        /// Ermittelt die durchschnittliche Höhe der Rotationsfläche (Alpha-Faktor),
        /// je nach der Verschneidung der zylindrischen Rotationsflächen.
        /// Wird für die Berechnung der Rotationsfläche benötigt.
        /// </summary>
        /// <returns></returns>
        internal double GetWheelFactor()
        {
            DorviRixWheelSurfaceType surfaceType;
            double radius;

            // Without a configuration or a wheel the factor is 0.0; the casts below throw
            // InvalidCastException if Wheel does not implement IEldaRiaInputWheelConfiguration.
            if (this.InputConfiguration != null &&
                        this.InputConfiguration.Wheel != null)
            {
                IEldaRiaInputWheelConfiguration wheel = (IEldaRiaInputWheelConfiguration)this.InputConfiguration.Wheel;
                // WheelDiameter is compared here in the same unit it is stored in, while
                // GetOuterWheelRadius divides it by 1000, so the thresholds 1600 and 1400
                // apply to the unconverted radius.
                radius = wheel.WheelDiameter / 2d;
                surfaceType = wheel.WheelSurfaceType;
                //Epoxy wie Hygienic behandeln
                if (surfaceType == DorviRixWheelSurfaceType.EPOXY)
                    surfaceType = DorviRixWheelSurfaceType.HYGIENIC;
                // Example: a diameter of 3000 gives radius 1500, which yields 0.1 for a hygienic
                // or epoxy wheel (1500 < 1600) but 0.18 for a sorption wheel (1500 >= 1400).
                switch (surfaceType)
                {
                    case DorviRixWheelSurfaceType.HYGIENIC:
                        if (radius < 1600)
                            return 0.1;
                       else
                            return 0.18;                       
                    case DorviRixWheelSurfaceType.SORPTION:
                        if (radius < 1400)
                            return 0.1;
                        else
                            return 0.18;
                    // Every surface type other than hygienic, epoxy and sorption contributes no
                    // factor, so the inner radius becomes 0.
                    default:
                        return 0.0;
                }
            }
            //Wenn kein Rad...
            else
                return 0.0;
        }
        /// <summary>
        /// Radius des Rotors.
        /// </summary>
        /// <returns></returns>
        internal double GetInnerWheelRadius()
        {
            // Half of the value from GetWheelFactor, e.g. 0.18 gives 0.09 and a missing wheel
            // gives 0.
            return GetWheelFactor() / 2d;
        }

        /// <summary>
        /// Durchschnittliche Radhöhe zur Flächenberechnung.
        /// </summary>
        internal double GetOuterWheelRadius()
        {
            // Kept nullable so that a missing configuration or wheel flows through the lifted
            // arithmetic below as null and ends as 0 from GetValueOrDefault.
            double? wheelDiameter = null;
            if (InputConfiguration != null)
            {
                if (InputConfiguration.Wheel != null)
                    wheelDiameter = ((IEldaRiaInputWheelConfiguration)InputConfiguration.Wheel).WheelDiameter;
            }
            double? heightAverage = null;
            double unitfactor = 1000.0d;
             
            // Converts the diameter with a factor of 1000 and then halves it, so a diameter of
            // 3000 gives 3.0 and then 1.5.
            heightAverage = wheelDiameter / unitfactor;
            heightAverage = heightAverage / 2;

            return heightAverage.GetValueOrDefault();
            
        }
        /// <summary>
        /// Alpha-Faktor des oberen Radsegmentes.
        /// </summary>
        /// <returns></returns>
        internal double GetAnnularWheelArea()
        {
           // Half of the annulus area between the outer and inner radius. Example: outer 1.5 and
           // inner 0.09 give (2.25 − 0.0081) × π / 2 ≈ 3.52; with no wheel both radii are 0 and
           // the area is 0.
           return (Math.Pow(GetOuterWheelRadius(), 2d) - Math.Pow(GetInnerWheelRadius(), 2d)) * Math.PI / 2d;
        }

    }
}
