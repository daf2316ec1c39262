/*
 * Holds the configuration and measured state of a ventilation unit with a rotating wheel, and
 * derives comparisons between its two air streams. Most members are plain getters and setters over
 * private fields, with no validation or side effects. The Supply and Exhaust duct segments are
 * created once in the constructor and are the only source for the derived temperature, humidity
 * and flow values, all read from each segment's inlet port. Season and the relative inlet
 * temperatures decide the sign of the humidity difference and which stream counts as source or
 * sink. Efficiency, loss, humidity and duty cycle are stored as percentages and turned into
 * fractions by dividing by 100.
 */
using AirSystem.Components;
using AirSystem.Loads;

namespace VentilationControl
{
    internal class VentilationUnit
    {
        /// <summary>
        /// The wheel enums, diameter, weight, load and mass are stored exactly as set; nothing in
        /// this class reads them in a calculation.
        /// </summary>
        private SOLDELIN.Enums.DorviRixWheelType _dorviRixWheelType;
        private SOLDELIN.Enums.DorviRixWheelSurfaceType _dorviRixWheelSurfaceType;
        private SOLDELIN.Enums.DorviRixWheelWaveHeight _dorviRixWheelWaveHeight;
        private SOLDELIN.Enums.DorviRixWheelWidth _dorviRixWheelWidth;
        private double _wheelDiameter;
        private double _wheelWeight;
        private SOLDELIN.Enums.DorviRixSeason _dorviRixSeason;
        private double _wheelLoad;
        private double _pressureDifferentialInPa;
        private double _wheelMass;
        /// <summary>
        /// These three readonly fields are assigned only in the constructor, so every getter call
        /// afterwards reaches the same segment or totals object.
        /// </summary>
        private readonly LoadTotals _wheelGeometry;
        private readonly DuctSegment _heatRecoverySupply;
        private readonly DuctSegment _heatRecoveryExhaust;
        private double _efficiencyPercent;
        private double _lossPercent;
        private double _humidityPercent;
        private double _airDensity;
        private double _pressureLoss;
        private double _flowRateLitres;
        private double _dutyCyclePercent;
        private double _thermalCapacity;
        private double _viscosity;
        private double _noiseLevel;

        public VentilationUnit()
        {
            _wheelGeometry = new LoadTotals();
            // The segment gets this unit while it is still being built: at this point the Exhaust
            // field has not been assigned, so anything read through this reference during
            // construction sees it as null.
            _heatRecoverySupply = new DuctSegment(this, "Supply");
            _heatRecoveryExhaust = new DuctSegment(this, "Exhaust");
        }

        public SOLDELIN.Enums.DorviRixWheelType GetWheelType()
        {
            return _dorviRixWheelType;
        }

        public void SetWheelType(SOLDELIN.Enums.DorviRixWheelType value)
        {
            _dorviRixWheelType = value;
        }

        public SOLDELIN.Enums.DorviRixWheelSurfaceType WheelSurfaceType
        {
            get { return _dorviRixWheelSurfaceType; }
            set
            {
                _dorviRixWheelSurfaceType = value;
            }
        }

        public SOLDELIN.Enums.DorviRixWheelWaveHeight WheelWaveHeight
        {
            get { return _dorviRixWheelWaveHeight; }
            set
            {
                _dorviRixWheelWaveHeight = value;
            }
        }

        public SOLDELIN.Enums.DorviRixWheelWidth WheelWidth
        {
            get { return _dorviRixWheelWidth; }
            set
            {
                _dorviRixWheelWidth = value;
            }
        }

        public double GetWheelDiameter()
        {
            return _wheelDiameter;
        }

        public void SetWheelDiameter(double value)
        {
            _wheelDiameter = value;
        }

        public double GetWheelWeight()
        {
            return _wheelWeight;
        }

        public void SetWheelWeight(double value)
        {
            _wheelWeight = value;
        }

        public SOLDELIN.Enums.DorviRixSeason Season
        {
            get { return _dorviRixSeason; }
            set
            {
                _dorviRixSeason = value;
            }
        }

        /// <summary>
        /// IsWinter and IsSummer compare against single values, so both return false when Season
        /// holds any other value.
        /// </summary>
        public bool IsWinter()
        {
            return Season == SOLDELIN.Enums.DorviRixSeason.WINTER;
        }

        public bool IsSummer()
        {
            return Season == SOLDELIN.Enums.DorviRixSeason.SUMMER;
        }

        public double GetWheelLoad()
        {
            return _wheelLoad;
        }

        public void SetWheelLoad(double value)
        {
            _wheelLoad = value;
        }

        public double PressureDifferentialInPa
        {
            get { return _pressureDifferentialInPa; }
            set
            {
                _pressureDifferentialInPa = value;
            }
        }

        public double GetWheelMass()
        {
            return _wheelMass;
        }

        public void SetWheelMass(double value)
        {
            _wheelMass = value;
        }

        public LoadTotals GetWheelGeometry()
        {
            return _wheelGeometry;
        }

        public DuctSegment Supply
        {
            get { return _heatRecoverySupply; }
        }

        public DuctSegment Exhaust
        {
            get { return _heatRecoveryExhaust; }
        }

        /// <summary>
        /// Divides supply by exhaust maximum inlet flow, for example 1200 over 1000 gives 1.2; an
        /// exhaust flow of zero gives infinity or NaN from floating-point division rather than an
        /// exception.
        /// </summary>
        public double GetFlowRatio()
        {
            double supplyFlow = Supply.GetInletPort().GetMaximumFlowRate().Value;
            return supplyFlow / Exhaust.GetInletPort().GetMaximumFlowRate().Value;
        }

        /// <summary>
        /// Takes the absolute value of the exhaust-minus-supply inlet temperature difference, so the
        /// result is not the signed difference that GetTemperatureDifference returns.
        /// </summary>
        public double GetTemperatureRise()
        {
            return System.Math.Abs(Exhaust.GetInletPort().GetTemperature() - Supply.GetInletPort().GetTemperature());
        }

        public double GetTemperatureDifference()
        {
            // Signed exhaust minus supply: exhaust 21 and supply 5 give 16, while a warmer supply
            // gives a negative result.
            return Exhaust.GetInletPort().GetTemperature() - Supply.GetInletPort().GetTemperature();
        }

        /// <summary>
        /// Only WINTER uses exhaust minus supply; summer and every other season use supply minus
        /// exhaust, so the sign flips with the season for the same inlet values.
        /// </summary>
        public double GetHumidityDifference()
        {
            if (IsWinter())
                return Exhaust.GetInletPort().GetHumidityRatio() - Supply.GetInletPort().GetHumidityRatio();

            return Supply.GetInletPort().GetHumidityRatio() - Exhaust.GetInletPort().GetHumidityRatio();
        }

        /// <summary>
        /// Unlike GetHumidityDifference, this always uses exhaust minus supply, whatever the
        /// season, before taking its absolute value.
        /// </summary>
        public double GetHumidityRise()
        {
            return System.Math.Abs(Exhaust.GetInletPort().GetHumidityRatio() - Supply.GetInletPort().GetHumidityRatio());
        }

        public double GetEfficiencyPercent()
        {
            return _efficiencyPercent;
        }

        public void SetEfficiencyPercent(double value)
        {
            _efficiencyPercent = value;
        }

        /// <summary>
        /// The stored efficiency is capped at 95 before it is used, so callers of the fraction never
        /// see the raw setter value directly.
        /// </summary>
        public double GetClampedEfficiency()
        {
            return System.Math.Min(GetEfficiencyPercent(), 95d);
        }

        public double GetEfficiencyFraction()
        {
            // Set 98 is capped to 95 and returns 0.95, set 80 returns 0.8; there is no lower
            // bound, so a negative percentage stays negative.
            return GetClampedEfficiency() / 100d;
        }

        public double GetLossPercent()
        {
            return _lossPercent;
        }

        public void SetLossPercent(double value)
        {
            _lossPercent = value;
        }

        public double GetLossFraction()
        {
            // Unlike efficiency, the loss percentage is not capped before conversion, so 120
            // yields 1.2.
            return GetLossPercent() / 100d;
        }

        public bool IsSupplyWarmer()
        {
            // The comparison is strict, so equal inlet temperatures count as exhaust being at
            // least as warm.
            return Supply.GetInletPort().GetTemperature() > Exhaust.GetInletPort().GetTemperature();
        }

        /// <summary>
        /// Source and sink are chosen by the same comparison, so they are always different
        /// segments; with equal temperatures Exhaust is the source and Supply the sink.
        /// </summary>
        public DuctSegment GetSourceStream()
        {
            if (IsSupplyWarmer())
                return Supply;

            return Exhaust;
        }

        public DuctSegment GetSinkStream()
        {
            if (IsSupplyWarmer())
                return Exhaust;

            return Supply;
        }

        /// <summary>
        /// Both alias methods only delegate, so they follow any change in the source and sink
        /// selection.
        /// </summary>
        public DuctSegment GetSourceStreamAlias()
        {
            return GetSourceStream();
        }

        public DuctSegment GetSinkStreamAlias()
        {
            return GetSinkStream();
        }

        public double GetWeightedTemperatureRise()
        {
            // Scales the unsigned rise by the capped efficiency: supply 5 and exhaust 21 give a
            // rise of 16, and an efficiency set to 98 becomes 0.95, so the result is 15.2.
            return GetTemperatureRise() * GetEfficiencyFraction();
        }

        public double GetHumidityPercent()
        {
            return _humidityPercent;
        }

        public void SetHumidityPercent(double value)
        {
            _humidityPercent = value;
        }

        public double GetHumidityFraction()
        {
            return GetHumidityPercent() / 100d;
        }

        public double GetAirDensity()
        {
            return _airDensity;
        }

        public void SetAirDensity(double value)
        {
            _airDensity = value;
        }

        public double GetPressureLoss()
        {
            return _pressureLoss;
        }

        public void SetPressureLoss(double value)
        {
            _pressureLoss = value;
        }

        public double GetFlowRateLitres()
        {
            return _flowRateLitres;
        }

        public void SetFlowRateLitres(double value)
        {
            _flowRateLitres = value;
        }

        public double GetFlowRateCubicMetres()
        {
            // Converts litres to cubic metres, for example 1500 becomes 1.5.
            return GetFlowRateLitres() / 1000d;
        }

        public double GetDutyCyclePercent()
        {
            return _dutyCyclePercent;
        }

        public void SetDutyCyclePercent(double value)
        {
            _dutyCyclePercent = value;
        }

        public double GetDutyCycleFraction()
        {
            // Plain division with no clamping, so values above 100 give fractions above 1.
            return GetDutyCyclePercent() / 100d;
        }

        public double GetThermalCapacity()
        {
            return _thermalCapacity;
        }

        public void SetThermalCapacity(double value)
        {
            _thermalCapacity = value;
        }

        public double GetViscosity()
        {
            return _viscosity;
        }

        public void SetViscosity(double value)
        {
            _viscosity = value;
        }

        public double GetNoiseLevel()
        {
            return _noiseLevel;
        }

        public void SetNoiseLevel(double value)
        {
            _noiseLevel = value;
        }

        /// <summary>
        /// Both inlet humidity ratios must lie in the inclusive range 0 to 0.1; any ratio outside
        /// it, or a NaN, which fails every comparison, makes the result false.
        /// </summary>
        public bool IsWithinTolerance()
        {
            return Supply.GetInletPort().GetHumidityRatio() >= 0d &&
                   Supply.GetInletPort().GetHumidityRatio() <= 0.1 &&
                   Exhaust.GetInletPort().GetHumidityRatio() >= 0d &&
                   Exhaust.GetInletPort().GetHumidityRatio() <= 0.1;
        }
    }
}
