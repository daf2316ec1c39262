/*
 * Stores the state of a duct segment, the air states at its two ports, and a set of load totals,
 * with no calculation linking any of the fields. The DuctSegment constructor creates two AirState
 * objects, labelled with the segment name plus " Inlet" or " Outlet", and gives both the same
 * VentilationUnit. AirState keeps its hourly flows as nullable values and converts them to
 * per-second values by dividing by 3600. Its standard-flow methods then divide that per-second
 * value by the unit's GetWheelLoad(), so the matching flow must be set first. LoadTotals is a
 * separate holder of load values whose only derived value is a division by 1000.
 */
using AirSystem.Psychrometrics;
using VentilationControl;

namespace AirSystem.Components
{
    internal class DuctSegment
    {
        /// <summary>
        /// This is the unit passed to both port AirStates, which call its GetWheelLoad() for their
        /// standard flow conversions.
        /// </summary>
        private VentilationUnit unit;
        private string name;
        /// <summary>
        /// Because the port references are readonly, the segment keeps the same two AirState
        /// objects for its whole life, though their values stay mutable through the AirState
        /// setters.
        /// </summary>
        private readonly AirState inletPort;
        private readonly AirState outletPort;
        /// <summary>
        /// These segment values are kept apart from the ports, so setting the segment temperature
        /// or humidity here leaves the inlet and outlet AirStates unchanged.
        /// </summary>
        private double flow;
        private double pressure;
        private double heatRate;
        private double temperature;
        private double humidity;
        private double enthalpy;
        private double totalEnergy;

        public string GetName()
        {
            return name;
        }

        private void SetName(string value)
        {
            name = value;
        }

        public AirState GetInletPort()
        {
            return inletPort;
        }

        public AirState GetOutletPort()
        {
            return outletPort;
        }

        public double GetFlow()
        {
            return flow;
        }

        public void SetFlow(double value)
        {
            flow = value;
        }

        public double GetPressure()
        {
            return pressure;
        }

        public void SetPressure(double value)
        {
            pressure = value;
        }

        public double GetHeatRate()
        {
            return heatRate;
        }

        public void SetHeatRate(double value)
        {
            heatRate = value;
        }

        /// <summary>
        /// The stored heat rate is divided by 1000, so a heat rate of 2500 returns 2.5.
        /// </summary>
        public double GetHeatRateKw()
        {
            return GetHeatRate() / 1000d;
        }

        public double GetTemperature()
        {
            return temperature;
        }

        public void SetTemperature(double value)
        {
            temperature = value;
        }

        public double GetHumidity()
        {
            return humidity;
        }

        public void SetHumidity(double value)
        {
            humidity = value;
        }

        public double GetEnthalpy()
        {
            return enthalpy;
        }

        public void SetEnthalpy(double value)
        {
            enthalpy = value;
        }

        public double GetTotalEnergy()
        {
            return totalEnergy;
        }

        public void SetTotalEnergy(double value)
        {
            totalEnergy = value;
        }

        /// <summary>
        /// The result is total energy minus enthalpy with no check on sign, so 52 and 45 give 7,
        /// while an enthalpy above the total gives a negative result.
        /// </summary>
        public double EnergyDifference()
        {
            return GetTotalEnergy() - GetEnthalpy();
        }

        /// <summary>
        /// Each port formats itself through AirState.ToString, so the result repeats the port
        /// labels, which already contain the segment name.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new string[]
            {
                GetName(),
                ": INLET: ",
                GetInletPort().ToString(),
                ", OUTLET: ",
                GetOutletPort().ToString()
            });
        }

        /// <summary>
        /// SetName must run before the ports are built, because their labels read GetName(). A null
        /// name concatenates as empty and gives the labels " Inlet" and " Outlet".
        /// </summary>
        public DuctSegment(VentilationUnit unit, string name)
        {
            this.unit = unit;
            SetName(name);
            inletPort = new AirState(unit, GetName() + " Inlet");
            outletPort = new AirState(unit, GetName() + " Outlet");
        }
    }
}

namespace AirSystem.Psychrometrics
{
    internal class AirState
    {
        /// <summary>
        /// This is the unit read only by the standard-flow methods, which dereference it and throw
        /// if it is null.
        /// </summary>
        private readonly VentilationUnit unit;
        private string label;
        private double temperature;
        private double wetBulbTemperature;
        private double enthalpy;
        private double relativeHumidity;
        private double humidityRatio;
        /// <summary>
        /// A null flow means the value has not been set. The per-second getters pass that null
        /// through instead of returning zero.
        /// </summary>
        private double? flowRate;
        private double? dryAirFlow;
        private double latentHeat;
        private double? maximumFlowRate;
        private double specificHeat;

        public string GetLabel()
        {
            return label;
        }

        private void SetLabel(string value)
        {
            label = value;
        }

        public double GetTemperature()
        {
            return temperature;
        }

        public void SetTemperature(double value)
        {
            temperature = value;
        }

        public double GetWetBulbTemperature()
        {
            return wetBulbTemperature;
        }

        public void SetWetBulbTemperature(double value)
        {
            wetBulbTemperature = value;
        }

        public double GetEnthalpy()
        {
            return enthalpy;
        }

        public void SetEnthalpy(double value)
        {
            enthalpy = value;
        }

        public double GetRelativeHumidity()
        {
            return relativeHumidity;
        }

        public void SetRelativeHumidity(double value)
        {
            relativeHumidity = value;
        }

        /// <summary>
        /// The percentage is divided by 100, so a relative humidity of 55 returns 0.55.
        /// </summary>
        public double GetRelativeHumidityFraction()
        {
            return GetRelativeHumidity() / 100d;
        }

        public double GetHumidityRatio()
        {
            return humidityRatio;
        }

        public void SetHumidityRatio(double value)
        {
            humidityRatio = value;
        }

        /// <summary>
        /// ToString labels the humidity ratio as g/kg, and dividing by 1000 turns 8 into 0.008.
        /// </summary>
        public double GetHumidityRatioPerKg()
        {
            return GetHumidityRatio() / 1000d;
        }

        public double? GetFlowRate()
        {
            return flowRate;
        }

        public void SetFlowRate(double? value)
        {
            flowRate = value;
        }

        /// <summary>
        /// The hourly flow is divided by 3600, so 3600 returns 1.0 and an unset flow returns null.
        /// </summary>
        public double? GetFlowRatePerSecond()
        {
            if (GetFlowRate().HasValue)
            {
                return GetFlowRate().Value / 3600d;
            }
            return null;
        }

        /// <summary>
        /// Value throws InvalidOperationException when no flow rate has been set. For example, 7200
        /// gives 2 per second, and a wheel load of 2 then gives 1. A wheel load of zero follows
        /// double division and gives infinity or NaN.
        /// </summary>
        public double GetStandardFlowRate()
        {
            double? perSecond = GetFlowRatePerSecond();
            return perSecond.Value / unit.GetWheelLoad();
        }

        public double? GetDryAirFlow()
        {
            return dryAirFlow;
        }

        public void SetDryAirFlow(double? value)
        {
            dryAirFlow = value;
        }

        public double? GetDryAirFlowPerSecond()
        {
            if (GetDryAirFlow().HasValue)
            {
                return GetDryAirFlow().Value / 3600d;
            }
            return null;
        }

        /// <summary>
        /// This follows the same path as GetStandardFlowRate but uses the dry air flow, so it
        /// throws in the same way when the dry air flow is unset.
        /// </summary>
        public double GetStandardDryAirFlow()
        {
            double? perSecond = GetDryAirFlowPerSecond();
            return perSecond.Value / unit.GetWheelLoad();
        }

        public double GetLatentHeat()
        {
            return latentHeat;
        }

        public void SetLatentHeat(double value)
        {
            latentHeat = value;
        }

        public double? GetMaximumFlowRate()
        {
            return maximumFlowRate;
        }

        public void SetMaximumFlowRate(double? value)
        {
            maximumFlowRate = value;
        }

        /// <summary>
        /// This method uses the same divide-by-3600 conversion but has no standard-flow
        /// counterpart, so the wheel load is never applied to the maximum flow.
        /// </summary>
        public double? GetMaximumFlowRatePerSecond()
        {
            if (GetMaximumFlowRate().HasValue)
            {
                return GetMaximumFlowRate().Value / 3600d;
            }
            return null;
        }

        public double GetSpecificHeat()
        {
            return specificHeat;
        }

        public void SetSpecificHeat(double value)
        {
            specificHeat = value;
        }

        public override string ToString()
        {
            // Composite formatting prints an unset flow rate as an empty string, so the result
            // then ends in " m3/h std" with no number.
            return string.Format("{0}: {1:N2} C / {2:N2}% RH, {3:N2} g/kg, {4:N0} m3/h std",
                new object[] { GetLabel(), GetTemperature(), GetRelativeHumidity(), GetHumidityRatio(), GetFlowRate() });
        }

        /// <summary>
        /// Only the unit and label are set here. The numeric fields start at 0 and the nullable
        /// flows start at null until callers set them.
        /// </summary>
        public AirState(VentilationUnit unit, string label)
        {
            this.unit = unit;
            SetLabel(label);
        }
    }
}

namespace AirSystem.Loads
{
    /// <summary>
    /// Each load is stored on its own, and the total is not summed from the other loads, so
    /// SetTotalLoad must be called separately.
    /// </summary>
    internal class LoadTotals
    {
        private double sensibleLoad;
        private double latentLoad;
        private double coolingLoad;
        private double heatingLoad;
        private double totalLoad;

        public double GetSensibleLoad()
        {
            return sensibleLoad;
        }

        public void SetSensibleLoad(double value)
        {
            sensibleLoad = value;
        }

        public double GetLatentLoad()
        {
            return latentLoad;
        }

        public void SetLatentLoad(double value)
        {
            latentLoad = value;
        }

        public double GetCoolingLoad()
        {
            return coolingLoad;
        }

        public void SetCoolingLoad(double value)
        {
            coolingLoad = value;
        }

        public double GetHeatingLoad()
        {
            return heatingLoad;
        }

        public void SetHeatingLoad(double value)
        {
            heatingLoad = value;
        }

        public double GetHeatingLoadKw()
        {
            // The heating load is divided by 1000, so 4200 returns 4.2.
            return GetHeatingLoad() / 1000d;
        }

        public double GetTotalLoad()
        {
            return totalLoad;
        }

        public void SetTotalLoad(double value)
        {
            totalLoad = value;
        }

        public LoadTotals()
        {
        }
    }
}
