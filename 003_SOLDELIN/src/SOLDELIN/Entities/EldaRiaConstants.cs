/*
 * Gives fixed sizing limits and lookup rules for wheel casings. Casing margins come from a catalog
 * of wheel surface type and motor drive combinations, which falls back to a default entry when no
 * pair matches. The obsolete margin method and the casing height method use hard-coded diameter
 * steps instead. Other constants bound the airflow ratio, face velocity and pressure drops, and
 * set the number format used for files.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using SOLDELIN.Enums;
using Wheels.Catalogs;
using Wheels.Combinations;

namespace SOLDELIN.Entities
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public abstract class EldaRiaConstants
	{
		/// <summary>
		/// The default casing entry also uses this limit, so unmatched combinations take this
		/// diameter.
		/// </summary>
		public const int MaximumDiameterSuppliedByFENLANIX = 2500;//mm

		/// <summary>
		/// Uses the same lookup as GetCasingMarginByShorterSide, but picks the margin with
		/// SelectByTolerance instead of SelectByThreshold.
		/// </summary>
		public static double GetDefaultCasingMarginByShorterSide(double shorterSideMM, DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType)
		{
			return FindCasingEntry(wheelSurfaceType, motorDriveType).SelectByTolerance(shorterSideMM);
		}

		/// <summary>
		/// Ignores surface type and drive, so its result can differ from the catalog for the same
		/// side.
		/// </summary>
		[Obsolete("For accurate result use the GetDefaultCasingMarginByShorterSide method")]
		public static double DefaultCasingHeightAndLengthOfWheelDifferenceByShorterSide(double shorterSideMM)
		{
			// Each upper bound is inclusive except the first. For example, 600 gives 100, 650
			// gives 50, 4070 gives 120 and 5251 throws. Negative input falls into the first step.
			if (shorterSideMM < 650)
			{
				return 100;
			}

			if (shorterSideMM <= 3050)
			{
				return 50;
			}

			if (shorterSideMM <= 4070)
			{
				return 120;
			}

			if (shorterSideMM <= 5250)
			{
				return 250;
			}

			throw new ArgumentOutOfRangeException(nameof(shorterSideMM));
		}

		/// <summary>
		/// Each bound is inclusive, so 2500 gives 90, 2501 gives 130 and 5000 gives 350. Anything
		/// above 5000, and NaN (which fails every comparison), throws.
		/// </summary>
		internal static double GetCasingHeightByDiameter(double wheelDiameterMM)
		{
			if (wheelDiameterMM <= 2500)
			{
				return 90;
			}

			if (wheelDiameterMM <= 2950)
			{
				return 130;
			}

			if (wheelDiameterMM <= 3950)
			{
				return 190;
			}

			if (wheelDiameterMM <= 5000)
			{
				return 350;
			}

			throw new ArgumentOutOfRangeException(nameof(wheelDiameterMM));
		}

		public const float MaximumCasingShortSideForAssembledCasing = 2600f;
		public const float MinimumAirflowRatio = 0.6f;
		/// <summary>
		/// The float division is done at compile time and gives about 1.667, so valid ratios lie
		/// between 0.6 and that value.
		/// </summary>
		public const float MaximumAirflowRatio = 200f/120f;
		public const float MinimumVelocityFace = 0.5f;
		public const float MaximumVelocityFace = 5.0f;
		public const float RelativeHumidityZeroCorrection = 0.0001f;
		/// <summary>
		/// Standard sea-level atmospheric pressure, in pascals.
		/// </summary>
		public const float DefaultBarometricPressure = 101325.0f;
		/// <summary>
		/// The Italian culture uses a comma as its decimal separator, so numbers written or read
		/// with it are not in invariant format.
		/// </summary>
		internal static System.Globalization.CultureInfo RheFileCultureInfo = CultureInfo.CreateSpecificCulture("it-IT");

		internal static double GetCasingMarginByShorterSide(double shorterSideMM, DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType)
		{
			return FindCasingEntry(wheelSurfaceType, motorDriveType).SelectByThreshold(shorterSideMM);
		}

		/// <summary>
		/// When Find returns null, the method returns the result of cloning the default entry, and
		/// the cast turns it back into a WheelMotorCombination.
		/// </summary>
		internal static WheelMotorCombination FindCasingEntry(DorviRixWheelSurfaceType wheelSurfaceType, DorviRixMotorDriveType motorDriveType)
		{
			return (WheelMotorCombination) (CasingEntries.Find(wheelSurfaceType, motorDriveType) ?? DefaultCasingEntry.Clone());
		}

		internal static int RoundingDecimals = 2;

		private static WheelMotorCombination DefaultCasingEntry =
			new WheelMotorCombination(DorviRixWheelSurfaceType.NONE, DorviRixMotorDriveType.None, MaximumDiameterSuppliedByFENLANIX,
				100, 100);

		/// <summary>
		/// Covers each of five surface types with each of three drives, giving fifteen entries.
		/// NONE and None get no entry and always use the default.
		/// </summary>
		private static WheelMotorCatalog CasingEntries = new WheelMotorCatalog(new[]
		{
			new WheelMotorCombination(DorviRixWheelSurfaceType.CONDENSATION, DorviRixMotorDriveType.CSM3, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.CONDENSATION, DorviRixMotorDriveType.VSM3, 699, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.CONDENSATION, DorviRixMotorDriveType.STM1, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.ENTHALPY, DorviRixMotorDriveType.CSM3, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.ENTHALPY, DorviRixMotorDriveType.VSM3, 699, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.ENTHALPY, DorviRixMotorDriveType.STM1, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.SORPTION, DorviRixMotorDriveType.CSM3, 1399, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.SORPTION, DorviRixMotorDriveType.VSM3, 1399, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.SORPTION, DorviRixMotorDriveType.STM1, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.EPOXY, DorviRixMotorDriveType.CSM3, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.EPOXY, DorviRixMotorDriveType.VSM3, 699, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.EPOXY, DorviRixMotorDriveType.STM1, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.HYGIENIC, DorviRixMotorDriveType.CSM3, 599, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.HYGIENIC, DorviRixMotorDriveType.VSM3, 699, 100, 50),
			new WheelMotorCombination(DorviRixWheelSurfaceType.HYGIENIC, DorviRixMotorDriveType.STM1, 599, 100, 50)
		});

		#region Pressure drops

		/// <summary>
		///The RHE-REC pressures drops calculations will always return the pressure drops in the same unit of measure of this constant.
		/// </summary>
		public const double MaximumRecommendedPressureDropPa = 275;

		/// <summary>
		/// The RHE-REC pressures drops calculations will always return the pressure drops in the same unit of measure of this constant.
		/// </summary>
		public const double MaximumAllowedPressureDropPa = 325;

		/// <summary>
		/// The RHE-REC wheel velocity calculations will always return the velocities in the same unit of measure of this constant.
		/// </summary>
		public const double MinimumRecomendedVelocityMperS = 0.8;

		#endregion
	}
}
