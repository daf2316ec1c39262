/*
 * Turns airflow readings into result fields and builds a product description code for the
 * calculator. GetAirflowData picks supply and exhaust readings from either the standard or the
 * actual airflow, and MapAirflowResults writes them into the result as massflows and actual
 * airflows. ApplyOacfCorrection scales the supply airflow by the result's OACF factor.
 * CalculateWinterResults runs CalculateResultData on a copy of the input under fixed winter
 * conditions to get an EN 308 efficiency. BuildProductCode joins wheel, casing and motor codes,
 * and the two public converters move between airflow and massflow through SI units and an air
 * density factor.
 */
#region Using Directives

using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Internal;
using SOLDELIN.Entities.Public.Input;
using SOLDELIN.Enums;
using System;
using System.Text;

#endregion

namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Takes the two readings produced by GetAirflowData. It stores each massflow twice, once
        /// through the writer helpers and once in the S_AE and E_AE fields, and then fills in the
        /// actual airflows.
        /// </summary>
        private void MapAirflowResults(ref DorviRixResultData resultData, DorviRixMeasurements.RheologyReading supplyData,
                                       DorviRixMeasurements.RheologyReading exhaustData)
        {
            WriteSupplyMassflow(resultData, ReadMassflow(supplyData));
            WriteExhaustMassflow(resultData, ReadMassflow(exhaustData));
            resultData.S_AE_Massflow = ReadMassflow(supplyData);
            resultData.E_AE_Massflow = ReadMassflow(exhaustData);

            // The calculator is created only after the massflow fields are written, so the result
            // it is given already holds them.
            AirflowCalculations.AirflowCalculator calculator = new AirflowCalculations.AirflowCalculator(ref resultData);
            resultData.S_AE_ActualAirflow = ReadSupplyAeActualAirflow(calculator);
            WriteExhaustAeActualAirflow(resultData, ReadExhaustAeActualAirflow(calculator));
        }

        /// <summary>
        /// Only the EN 308 temperature efficiency is copied into resultData; every other value of
        /// the winter run is dropped.
        /// </summary>
        private void CalculateWinterResults(DorviRixInputData inputData, DorviRixResultData resultData)
        {
            // Works on a clone so that the winter overrides below never change the caller's input.
            DorviRixInputData data = CloneInputData(inputData) as DorviRixInputData;
            string defaultTemperatureUnit = PhysicalQuantitiesProvider.Get(PhysicalQuantityType.TEMPERATURE);
            string siTemperatureUnit = PhysicalQuantitiesProvider.Get(PhysicalQuantityType.TEMPERATURE,
                                                                          PhysicalQuantitiesSystem.SI);

            WriteSeason(data, DorviRixSeason.WINTER);
            // The fixed conditions are given in SI temperature units and converted to the
            // configured unit, so the stored values match whatever unit the rest of the input
            // uses.
            data.S_Temperature = PhysicalQuantitiesProvider.ConvertToPhysicalQuantity(siTemperatureUnit, defaultTemperatureUnit, 5.0).Value;
            WriteSupplyRelativeHumidity(data, 60.0);
            WriteExhaustTemperature(data,
                PhysicalQuantitiesProvider.ConvertToPhysicalQuantity(siTemperatureUnit, defaultTemperatureUnit, 25.0).Value);
            WriteExhaustRelativeHumidity(data, 22.0);
            // Sets exhaust airflow equal to supply airflow, which makes the test flow balanced.
            WriteExhaustAirflow(data, ReadSupplyAirflow(data));
            WriteStandardAirflowFlag(data, true);
            WriteIsEn308Flag(data, true);

            // This is a nested full calculation, so it costs as much as the main one.
            DorviRixResultData en308Result = CalculateResultData(data, false);
            WriteEn308TemperatureEfficiency(resultData, ReadSupplyTemperatureEfficiency(en308Result));
        }

        /// <summary>
        /// Fills the two readings that MapAirflowResults consumes, based on which airflow the
        /// standard-airflow flag marks as given.
        /// </summary>
        private void GetAirflowData(ref DorviRixResultData resultData, out DorviRixMeasurements.RheologyReading supplyData,
                                    out DorviRixMeasurements.RheologyReading exhaustData)
        {
            AirflowCalculations.AirflowCalculator calculator = new AirflowCalculations.AirflowCalculator(ref resultData);
            if (ReadStandardAirflowFlag(resultData))
            {
                supplyData = (DorviRixMeasurements.RheologyReading)ReadSupplyFromStandardAirflow(calculator);
                exhaustData = (DorviRixMeasurements.RheologyReading)ReadExhaustFromStandardAirflow(calculator);
            }
            else
            {
                // In the actual-airflow branch, supply comes straight from the calculator method,
                // while exhaust goes through the reader helper and a cast.
                supplyData = calculator.CalculateSupplyFromActualAirflow();
                exhaustData = (DorviRixMeasurements.RheologyReading)ReadExhaustFromActualAirflow(calculator);
            }
        }

        /// <summary>
        /// Each call multiplies the supply airflow again, so two calls apply the factor twice. For
        /// example, with OACF 1.05, an airflow of 1000 becomes 1050 after one call and 1102.5 after
        /// two.
        /// </summary>
        private void ApplyOacfCorrection(ref DorviRixResultData resultData)
        {
            WriteSupplyAirflow(resultData, ReadSupplyAirflow(resultData) * resultData.OACF);
        }

        /// <summary>
        /// Produces a dash-separated code with the wheel fields first, then the casing fields, then
        /// the motor fields. These are followed by one block of option letters and, for delta
        /// motors, a "-MDELTA" suffix.
        /// </summary>
        private void BuildProductCode(ref DorviRixResultData intermediateData)
        {
            StringBuilder strbd = new StringBuilder(150);
            EldaRiaResultConfiguration configuration = (EldaRiaResultConfiguration)
                ReadResultConfiguration(intermediateData);
            IDorviRixResultCasingConfiguration casingConfiguration = (IDorviRixResultCasingConfiguration)
                ReadResultCasingConfig(configuration);
            IDorviRixResultWheelConfiguration wheelConfiguration = (IDorviRixResultWheelConfiguration)
                ReadResultWheelConfig(configuration);
            bool isDelta = false;

            // The wheel and casing-type segments are always written, whether or not a casing is
            // configured.
            strbd.Append((string)ReadProductCodePrefix(ReadWheelType(wheelConfiguration)));
            strbd.Append("-" + (string)ReadProductCodePrefix(GetWheelWaveHeight(wheelConfiguration)));
            strbd.Append(string.Format("-{0}", ReadWheelDiameter(wheelConfiguration)));
            strbd.Append("-" + wheelConfiguration.WheelWidth.GetProductCodePrefix());
            strbd.Append("-" + GetWheelSurfaceType(wheelConfiguration).GetProductCodePrefix());
            strbd.Append("-" + (string)ReadProductCodePrefix(ReadCasingType(casingConfiguration)));

            // Arrangement, dimensions and motor segments appear only for a casing. A motor without
            // a casing therefore adds nothing, and isDelta stays false.
            if (ReadIsCasingFlag(configuration))
            {
                strbd.Append("-" + (string)ReadProductCodePrefix(ReadArrangementType(casingConfiguration)));
                strbd.Append(string.Format("-{0}", ReadCasingWidth(casingConfiguration)));
                strbd.Append(string.Format("-{0}", ReadCasingHeight(casingConfiguration)));
                strbd.Append(string.Format("-{0}", ReadCasingLength(casingConfiguration)));

                if (ReadIsResultMotorDrive(configuration))
                {
                    IEldaRiaInputMotorDriveConfiguration motorConfiguration = (IEldaRiaInputMotorDriveConfiguration)
                        ReadInputMotorDriveConfig(configuration);
                    isDelta = motorConfiguration.IsMDelta;
                    strbd.Append("-" + (string)ReadProductCodePrefix(motorConfiguration.MotorDriveType));
                    strbd.Append("-" + (string)ReadProductCodePrefix(ReadMotorDriveMountingSide(motorConfiguration)));
                }
            }

            // Marks where the option letters begin, so that a single separator can be inserted in
            // front of them afterwards.
            int optionsStart = strbd.Length;

            // The letters are appended with no separators, in the fixed order G, P, D, B, L, S, U,
            // N, C, E, H. A stainless bearing plus sectorized wheel gives "GS".
            if (wheelConfiguration.IsStainlessSteelBearing)
            {
                strbd.Append("G");
            }

            // This block is gated by configuration.IsCasing, while the later casing letters use
            // ReadIsCasingFlag.
            if (configuration.IsCasing)
            {
                if (casingConfiguration.IsPaintedCasing)
                {
                    strbd.Append("P");
                }
                if (casingConfiguration.WithStainlessSteelDrainTray)
                {
                    strbd.Append("D");
                }
                if (ReadLargerPurgeFlag(casingConfiguration))
                {
                    strbd.Append("B");
                }
                if (casingConfiguration.WithDoubleSeal)
                {
                    strbd.Append("L");
                }
            }

            if (ReadSectorizedFlag(wheelConfiguration))
            {
                strbd.Append("S");
            }

            if (ReadIsCasingFlag(configuration))
            {
                if (ReadUnassembledFlag(casingConfiguration))
                {
                    strbd.Append("U");
                }
                if (casingConfiguration.WithInsulation)
                {
                    strbd.Append("N");
                }
                if (ReadDuctMountingFlag(casingConfiguration))
                {
                    strbd.Append("C");
                }
                if (casingConfiguration.WithEnclosingPanels)
                {
                    strbd.Append("E");
                }
            }

            if (wheelConfiguration.WheelWithAntibacterialTreatment)
            {
                strbd.Append("H");
            }

            // Adds the dash only when at least one letter was appended. With "GS", the end becomes
            // "-GS"; with no letters, nothing is added.
            if (strbd.Length > optionsStart)
            {
                strbd.Insert(optionsStart, '-');
            }

            // Comes after the option block, so "-MDELTA" always ends the code.
            if (isDelta)
            {
                strbd.Append("-MDELTA");
            }

            intermediateData.DescriptionCode = strbd.ToString();
        }

        /// <summary>
        /// Works in SI: the airflow is converted from the configured airflow unit to SI, scaled by
        /// the density factor, and the product is converted back to the configured massflow unit.
        /// </summary>
        public PhysicalQuantity ConvertAirlfowToMassflow(double airflow)
        {
            double airMassflow = PhysicalQuantitiesProvider.Convert(
                                     PhysicalQuantitiesProvider.Get(PhysicalQuantityType.AIRFLOW),
                                     PhysicalQuantitiesProvider.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI),
                                     airflow)
                                 * CalculateAirDensityFactor();

            PhysicalQuantity result = new PhysicalQuantity();
            result.Measure = PhysicalQuantitiesProvider.Get(PhysicalQuantityType.MASSFLOW);
            result.Type = PhysicalQuantityType.MASSFLOW;
            result.Value = PhysicalQuantitiesProvider.Convert(
                                                   PhysicalQuantitiesProvider.Get(PhysicalQuantityType.MASSFLOW, PhysicalQuantitiesSystem.SI),
                                                   PhysicalQuantitiesProvider.Get(PhysicalQuantityType.MASSFLOW),
                                                   airMassflow);

            return result;
        }

        /// <summary>
        /// This is the inverse of ConvertAirlfowToMassflow: the same SI round trip, but dividing by
        /// the density factor instead of multiplying.
        /// </summary>
        public PhysicalQuantity ConvertMassflowToAirlfow(double massflow)
        {
            // Doubles do not throw here, so a density factor of zero gives infinity, or NaN for a
            // zero massflow, rather than an exception.
            double airflow = PhysicalQuantitiesProvider.Convert(
                                 PhysicalQuantitiesProvider.Get(PhysicalQuantityType.MASSFLOW),
                                 PhysicalQuantitiesProvider.Get(PhysicalQuantityType.MASSFLOW, PhysicalQuantitiesSystem.SI),
                                 massflow)
                             / CalculateAirDensityFactor();

            PhysicalQuantity result = new PhysicalQuantity();
            result.Measure = PhysicalQuantitiesProvider.Get(PhysicalQuantityType.AIRFLOW);
            result.Type = PhysicalQuantityType.AIRFLOW;
            result.Value = PhysicalQuantitiesProvider.Convert(
                                                   PhysicalQuantitiesProvider.Get(PhysicalQuantityType.AIRFLOW, PhysicalQuantitiesSystem.SI),
                                                   PhysicalQuantitiesProvider.Get(PhysicalQuantityType.AIRFLOW),
                                                   airflow);

            return result;
        }
    }
}
