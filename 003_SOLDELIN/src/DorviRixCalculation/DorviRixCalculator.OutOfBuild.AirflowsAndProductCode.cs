/*
 * Supports the rotary heat exchanger calculation with five steps: a low face velocity warning, a
 * winter reference run for the EN308 temperature efficiency, OACF scaling of the supply airflow,
 * assembly of the product description code, and airflow/massflow conversions. The winter run sets
 * fixed conditions on a cloned input and passes it to Calculate2, then copies one figure back into
 * the result. The description code is read from the result's wheel, casing and motor drive
 * configuration. The conversions go through SI units and CalculateAirDensity, so density links the
 * two flow types.
 */
namespace DorviRixCalculation
{
    internal partial class DorviRixCalculator : SOLDELIN.Abstracts.IDorviRixCalculator, System.IDisposable, SOLDELIN.Abstracts.IDorviRixCalculatorUnitTests
    {
        /// <summary>
        /// Warns when either the supply or the exhaust face velocity is below 0.8, comparing the
        /// raw values against that number.
        /// </summary>
        private void CheckVelocityWarning(ref SOLDELIN.Entities.Internal.DorviRixResultData resultData)
        {
            if (GetSVelocityFace(resultData) < 0.8 || GetEVelocityFace(resultData) < 0.8)
            {
                // The 0.8 limit is rebuilt as a quantity from the SI velocity unit into the
                // current velocity unit, so the message shows the limit in the user's unit.
                FENLANIX.Component.PhysicalQuantities.Abstract.IPhysicalQuantitiesProvider physicalQuantitiesProvider = PhysicalQuantitiesProvider;
                FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity minimumVelocity = physicalQuantitiesProvider.GetPhysicalQuantity(physicalQuantitiesProvider.SIVelocityUnit, physicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Velocity), 0.8);
                // The same warning is stored on the result and also raised as an event, so both
                // consumers see it.
                AddResultMessage(resultData, RotaryHeatExchange.Messages.OperationMessages.GetMessage(SOLDELIN.Help.Message.Enum.DorviRixMessageCode.REC_WARNING_VELOCITY, new object[]{minimumVelocity.ToString()}));
                CreateAndRaiseMessage(SOLDELIN.Help.Message.Enum.DorviRixMessageCode.REC_WARNING_VELOCITY, new object[]{minimumVelocity.ToString()});
            }
        }

        /// <summary>
        /// Runs a second calculation under fixed winter conditions and keeps only its supply
        /// temperature efficiency as the EN308 value on resultData.
        /// </summary>
        private void CalculateWinterResult(SOLDELIN.Entities.Public.Input.DorviRixInputData inputData, SOLDELIN.Entities.Internal.DorviRixResultData resultData)
        {
            // All changes below are made on the object returned by CloneInputData, not on
            // inputData itself.
            var data = CloneInputData(inputData) as SOLDELIN.Entities.Public.Input.DorviRixInputData;
            var physicalQuantitiesProvider = PhysicalQuantitiesProvider;
            var temperatureUnit = physicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Temperature);
            var siTemperatureUnit = physicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Temperature, FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantitiesSystem.SI);
            data.Season = SOLDELIN.Enums.DorviRixSeason.WINTER;
            // The fixed temperatures (5 for supply, 25 for exhaust) are given in SI and converted
            // to the current temperature unit, since the setters take values in that unit.
            SetSTemperature(data, physicalQuantitiesProvider.GetPhysicalQuantity(siTemperatureUnit, temperatureUnit, 5d).Value);
            SetSRelativeHumidity(data, 60d);
            SetETemperature(data, physicalQuantitiesProvider.GetPhysicalQuantity(siTemperatureUnit, temperatureUnit, 25d).Value);
            SetERelativeHumidity(data, 22d);
            // The exhaust airflow is set equal to the supply airflow, giving balanced flows for
            // the reference run.
            SetEAirflow(data, data.S_Airflow);
            SetUseStandardAirflow(data, true);
            // OACF correction is turned off so the reference efficiency is not scaled by it.
            data.UseOACFCorrection = false;
            SetIsEN308(data, true);
            var result = Calculate2(data);
            SetEN308TemperatureEfficiency(resultData, result.S_TemperatureEfficiency);
        }

        /// <summary>
        /// Scales the supply airflow on the result by OACF. For example, 1000 with an OACF of 1.05
        /// becomes 1050. Each call multiplies again.
        /// </summary>
        private void ApplyOacfCorrection(ref SOLDELIN.Entities.Internal.DorviRixResultData resultData)
        {
            SetSAirflow(resultData, GetSAirflow(resultData) * resultData.OACF);
        }

        /// <summary>
        /// Builds a dash-separated code from the wheel segments, the casing type, then casing and
        /// motor drive segments when those apply. Option letters follow as one segment with no
        /// dashes between them, and "-MDELTA" comes last.
        /// </summary>
        private void CreateDescriptionCode(ref SOLDELIN.Entities.Internal.DorviRixResultData resultData)
        {
            var sb = new System.Text.StringBuilder(150);
            var resultConfiguration = resultData.ResultConfiguration;
            var config = (SOLDELIN.Abstracts.IDorviRixResultCasingConfiguration)GetResultCasing(resultConfiguration);
            var wheelConfiguration = (SOLDELIN.Abstracts.IDorviRixResultWheelConfiguration)GetResultWheel(resultConfiguration);
            bool isDelta = false;

            sb.Append((string)GetEnumProductCodePrefix((System.Enum)GetWheelType(wheelConfiguration)));
            sb.Append("-" + System.EnumExtension.GetProductCodePrefix((System.Enum)GetWheelWaveHeight(wheelConfiguration)));
            sb.Append(string.Format("-{0}", GetWheelDiameter(wheelConfiguration)));
            sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)wheelConfiguration.WheelWidth));
            sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)GetWheelSurfaceType(wheelConfiguration)));
            // The casing type segment is added whether or not IsCasing is set.
            sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)config.CasingType));

            if (resultConfiguration.IsCasing)
            {
                sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)GetArrangementType(config)));
                sb.Append(string.Format("-{0}", GetCasingWidth(config)));
                sb.Append(string.Format("-{0}", GetCasingHeight(config)));
                sb.Append(string.Format("-{0}", GetCasingLength(config)));

                if (GetResultIsMotorDrive(resultConfiguration))
                {
                    var groupConfig = (SOLDELIN.Abstracts.IEldaRiaInputMotorDriveConfiguration)GetInputMotorDrive(resultConfiguration);
                    isDelta = IsDeltaConnection(groupConfig);
                    sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)GetMotorDriveType(groupConfig)));
                    sb.Append("-" + (string)GetEnumProductCodePrefix((System.Enum)groupConfig.DorviRixMotorDriveMountingSide));
                }
            }

            // Marks where the option letters begin, so one dash can be inserted there later.
            int optionsStart = sb.Length;

            // Option letters are added in a fixed order: G, P, D, B, L, S, U, N, C, E, H.
            if (HasStainlessSteelBearing(wheelConfiguration))
            {
                sb.Append("G");
            }

            if (HasResultCasing(resultConfiguration))
            {
                if (config.IsPaintedCasing)
                    sb.Append("P");
                if (HasStainlessSteelDrainTray(config))
                    sb.Append("D");
                if (HasLargerPurge(config))
                    sb.Append("B");
                if (HasDoubleSeal(config))
                    sb.Append("L");
            }

            if (IsSectorized(wheelConfiguration))
            {
                sb.Append("S");
            }

            if (HasResultCasing(resultConfiguration))
            {
                if (IsUnassembled(config))
                    sb.Append("U");
                if (HasInsulation(config))
                    sb.Append("N");
                if (config.ForDuctMounting)
                    sb.Append("C");
                if (HasEnclosingPanels(config))
                    sb.Append("E");
            }

            if (HasAntibacterialWheelTreatment(wheelConfiguration))
            {
                sb.Append("H");
            }

            // A dash is inserted only if at least one letter was added. For example, G and S give
            // "...-GS", and no options give no trailing dash.
            if (sb.Length > optionsStart)
            {
                sb.Insert(optionsStart, '-');
            }

            // isDelta is set only in the motor drive branch, so this suffix appears only for
            // casings with a motor drive.
            if (isDelta)
                sb.Append("-MDELTA");

            resultData.DescriptionCode = sb.ToString();
        }

        /// <summary>
        /// Converts the airflow from the current unit to SI and multiplies by air density to get SI
        /// mass flow, then converts that to the current mass flow unit. For example, 1 m³/s at a
        /// density of 1.2 gives 1.2 kg/s.
        /// </summary>
        public FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity ConvertAirlfowToMassflow(double airflow)
        {
            var massflow = PhysicalQuantitiesProvider.GetPhysicalQuantityValue(PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Airflow), PhysicalQuantitiesProvider.SIAirflowUnit, airflow) * CalculateAirDensity();
            var result = new FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity
            {
                Unit = PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MassFlow),
                PhysicalQuantityType = FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MassFlow,
                Value = PhysicalQuantitiesProvider.GetPhysicalQuantityValue(PhysicalQuantitiesProvider.SIMassflowUnit, PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MassFlow), massflow)
            };

            return result;
        }

        /// <summary>
        /// Inverse of ConvertAirlfowToMassflow: the SI mass flow is divided by air density, then
        /// converted to the current airflow unit.
        /// </summary>
        public FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity ConvertMassflowToAirlfow(double massflow)
        {
            var airflow = PhysicalQuantitiesProvider.GetPhysicalQuantityValue(PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.MassFlow), PhysicalQuantitiesProvider.SIMassflowUnit, massflow) / CalculateAirDensity();

            var result = new FENLANIX.Component.PhysicalQuantities.Entities.PhysicalQuantity
            {
                Unit = PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Airflow),
                PhysicalQuantityType = FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Airflow,
                Value = PhysicalQuantitiesProvider.GetPhysicalQuantityValue(PhysicalQuantitiesProvider.SIAirflowUnit, PhysicalQuantitiesProvider.GetUnit(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.Airflow), airflow)
            };

            return result;
        }
    }
}
