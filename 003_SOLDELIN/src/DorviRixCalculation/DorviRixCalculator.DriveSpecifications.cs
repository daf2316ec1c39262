/*
 * Fills static electrical specification data for the calculator once per process: a table that
 * maps fixed eight-character codes to voltage, maximum power and maximum current, plus two
 * separate standalone specification objects. Other parts of this partial class read these shared
 * static members; nothing here changes them after construction.
 */
using SOLDELIN.Entities;
using SOLDELIN.Abstracts;
using System;
using System.Collections.Generic;

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculator, IDisposable, IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Runs once, before the first use of the type, so the table and both objects exist before
        /// any instance or static member touches them.
        /// </summary>
        static DorviRixCalculator()
        {
            // Keys use default case-sensitive comparison, and a repeated key in this initializer
            // throws during type initialization, which makes the whole type unusable.
            SpecificationsByName = new Dictionary<string, EldaRiaElectricalComponentSpecifications>()
            {
                { "A0436757", new EldaRiaElectricalComponentSpecifications() { Voltage = "1x230", MaxPower = 25, MaxAmp = 0.17} },
                { "A0436758", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 40, MaxAmp = 0.17} },
                { "A0000079", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 40, MaxAmp = 0.17} },
                { "A0000080", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 40, MaxAmp = 0.17} },
                { "A0308686", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 90, MaxAmp = 0.39} },
                { "A0308687", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 180, MaxAmp = 0.7 } },
                { "A0308688", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 250, MaxAmp = 1.35} },
                { "A0301775", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 370, MaxAmp = 1.24} },
                { "A0424146", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380", MaxPower = 370, MaxAmp = 2 } },
                { "A0301773", new EldaRiaElectricalComponentSpecifications() { Voltage = "3x380V", MaxPower = 250, MaxAmp = 0.93} },
            };
            // This and the next object are not entries in the table.
            FallbackSpecifications = new SOLDELIN.Entities.EldaRiaElectricalComponentSpecifications() { Voltage = "3x380V", MaxPower = 750, MaxAmp = 2 };
            DefaultSpecifications = new SOLDELIN.Entities.EldaRiaElectricalComponentSpecifications() { Voltage = "1x207-253V", MaxPower = 260, MaxAmp = 2.6 };
        }
    }
}
