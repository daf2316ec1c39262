using FENLANIX.Component.PhysicalQuantities.Entities;
using SOLDELIN.Enums;
namespace SOLDELIN.Entities.Public
{	/// <summary>
	/// Defines possible input values and preferred default values of the rotary heat exchanger calculation.
	/// </summary>
	public class DorviRixComponents : object
	{
		/// <summary>
		/// Gets or sets the air flow ratio.
		/// </summary>
		/// <value>
		/// The air flow ratio.
		/// </value>
		public EldaRiaComponentRangeDouble AirflowRatio
		{
			// Every property of this class starts as null, because the constructor sets nothing.
			// Callers must fill each option before reading its Available or DefaultValue.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the velocity face.
		/// </summary>
		/// <value>
		/// The velocity face.
		/// </value>
		public EldaRiaComponentRangePhysicalQuantity VelocityFace
		{
			// Face velocity uses a physical-quantity range type, while the airflow ratio above
			// uses a plain double range. Values here carry units and need conversion before they
			// are compared with unitless numbers.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the air flow.
		/// </summary>
		/// <value>
		/// The air flow.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> Airflow
		{
			// Airflow and Massflow are separate ranges that are not linked here. Changing one
			// leaves the other untouched, so keep them consistent wherever both are set.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the mass flow.
		/// </summary>
		/// <value>
		/// The massflow.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> Massflow
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the winter supply temperature.
		/// </summary>
		/// <value>
		/// The winter supply temperature.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WinterSupplyTemperature
		{
			// The four temperature ranges are independent. Nothing here requires exhaust to be
			// warmer than supply, or winter to be colder than summer.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the winter exhaust temperature.
		/// </summary>
		/// <value>
		/// The winter exhaust temperature.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WinterExhaustTemperature
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the summer supply temperature.
		/// </summary>
		/// <value>
		/// The summer supply temperature.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> SummerSupplyTemperature
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the summer exhaust temperature.
		/// </summary>
		/// <value>
		/// The summer exhaust temperature.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> SummerExhaustTemperature
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the winter supply relative humidity.
		/// </summary>
		/// <value>
		/// The winter supply relative humidity.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WinterSupplyRelativeHumidity
		{
			// Relative humidity ranges are kept separately for winter and summer, on both the
			// supply and exhaust side, matching the temperature properties above.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the winter exhaust relative humidity.
		/// </summary>
		/// <value>
		/// The winter exhaust relative humidity.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WinterExhaustRelativeHumidity
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the summer supply relative humidity.
		/// </summary>
		/// <value>
		/// The summer supply relative humidity.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> SummerSupplyRelativeHumidity
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the summer exhaust relative humidity.
		/// </summary>
		/// <value>
		/// The summer exhaust relative humidity.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> SummerExhaustRelativeHumidity
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the barometric pressure.
		/// </summary>
		/// <value>
		/// The barometric pressure.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> BarometricPressure
		{
			// Barometric pressure and altitude are held as separate ranges, and this class does
			// not derive one from the other. If both are set, they must be made to agree
			// elsewhere.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the altitude.
		/// </summary>
		/// <value>
		/// The altitude.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> Altitude
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the pressure difference.
		/// </summary>
		/// <value>
		/// The pressure difference.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> PressureDifference
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the type of the wheel.
		/// </summary>
		/// <value>
		/// The type of the wheel.
		/// </value>
		public DorviRixComponent<DorviRixWheelType> WheelType
		{
			// Option properties of type DorviRixComponent hold an Available set and a
			// DefaultValue. Range properties hold a value range instead.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the wheel diameter.
		/// </summary>
		/// <value>
		/// The wheel diameter.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WheelDiameter
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the wheel diameter without casing.
		/// </summary>
		/// <value>
		/// The wheel diameter without casing.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> WheelDiameterWithoutCasing
		{
			// Kept apart from WheelDiameter so that limits can differ depending on whether the
			// casing is counted.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the wheel surface.
		/// </summary>
		/// <value>
		/// The wheel surface.
		/// </value>
		public DorviRixComponent<DorviRixWheelSurfaceType> WheelSurface
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the width of the wheel.
		/// </summary>
		/// <value>
		/// The width of the wheel.
		/// </value>
		public DorviRixComponent<DorviRixWheelWidth> WheelWidth
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the height of the wheel wave.
		/// </summary>
		/// <value>
		/// The height of the wheel wave.
		/// </value>
		public DorviRixComponent<DorviRixWheelWaveHeight> WheelWaveHeight
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the exchanger arrangement.
		/// </summary>
		/// <value>
		/// The exchanger arrangement.
		/// </value>
		public DorviRixComponent<DorviRixArrangementType> ExchangerArrangement
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the antibacterial treatment.
		/// </summary>
		/// <value>
		/// The antibacterial treatment.
		/// </value>
		public DorviRixComponent<bool> AntibacterialTreatment
		{
			// For the bool options, an unset component has both Available and DefaultValue equal
			// to false, the default for bool.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the sectorized wheel.
		/// </summary>
		/// <value>
		/// The sectorized wheel.
		/// </value>
		public DorviRixComponent<bool> SectorizedWheel
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the stainless steel bearing.
		/// </summary>
		/// <value>
		/// The stainless steel bearing.
		/// </value>
		public DorviRixComponent<bool> StainlessSteelBearing
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing height 
		/// </summary>
		/// <value>
		/// The casing height.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingHeightRange
		{
			// The casing height, width and length ranges end in "Range", unlike the other range
			// properties. The names are kept as they stand because callers bind to them.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing width 
		/// </summary>
		/// <value>
		/// The casing width.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingWidthRange
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing length 
		/// </summary>
		/// <value>
		/// The casing length.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingLengthRange
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing length of wheel width difference.
		/// </summary>
		/// <value>
		/// The casing length of wheel width difference.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingLengthOfWheelWidthDifference
		{
			// This range is separate from CasingLengthRange and from WheelWidth. Nothing in this
			// class checks that casing length minus wheel width stays inside it.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing height and width of wheel difference.
		/// </summary>
		/// <value>
		/// The casing height and width of wheel difference.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingHeightAndWidthOfWheelDifference
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing height and width of wheel difference for small wheels.
		/// </summary>
		/// <value>
		/// The casing height and width of wheel difference for small wheels.
		/// </value>
		public EldaRiaComponentRangeValue<PhysicalQuantity> CasingHeightAndWidthOfWheelDifferenceSmallWheels
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the include corrosion protection.
		/// </summary>
		/// <value>
		/// The include corrosion protection.
		/// </value>
		public DorviRixComponent<bool> IncludeCorrosionProtection
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the include insulation.
		/// </summary>
		/// <value>
		/// The include insulation.
		/// </value>
		public DorviRixComponent<bool> IncludeInsulation
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing unassembled.
		/// </summary>
		/// <value>
		/// The casing unassembled.
		/// </value>
		public DorviRixComponent<bool> UnassembledCasing
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the stainless steel drain tray.
		/// </summary>
		/// <value>
		/// The stainless steel drain tray.
		/// </value>
		public DorviRixComponent<bool> StainlessSteelDrainTray
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the larger purge.
		/// </summary>
		/// <value>
		/// The larger purge.
		/// </value>
		public DorviRixComponent<bool> LargerPurge
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the double seal.
		/// </summary>
		/// <value>
		/// The double seal.
		/// </value>
		public DorviRixComponent<bool> DoubleSeal
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing for duct mounting.
		/// </summary>
		/// <value>
		/// The casing for duct mounting.
		/// </value>
		public DorviRixComponent<bool> CasingForDuctMounting
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the casing with enclosing panels.
		/// </summary>
		/// <value>
		/// The casing with enclosing panels.
		/// </value>
		public DorviRixComponent<bool> CasingWithEnclosingPanels
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the type of the casing.
		/// </summary>
		/// <value>
		/// The type of the casing.
		/// </value>
		public DorviRixComponent<DorviRixCasingType> CasingType
		{
			// The casing type is its own option and is not tied here to the duct-mounting or
			// enclosing-panel flags. Combinations are not checked in this class.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the type of the motor drive.
		/// </summary>
		/// <value>
		/// The type of the motor drive.
		/// </value>
		public DorviRixComponent<DorviRixMotorDriveType> MotorDriveType
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the motor drive.
		/// </summary>
		/// <value>
		/// The motor drive.
		/// </value>
		public DorviRixComponentValue<EldaRiaMotorDrive> MotorDrive
		{
			// The motor drive uses the DorviRixComponentValue wrapper, not
			// DorviRixComponent, so its shape differs from the other drive options.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the motor drive mounting side.
		/// </summary>
		/// <value>
		/// The motor drive mounting side.
		/// </value>
		public DorviRixComponent<DorviRixMotorDriveMountingSide> MotorDriveMountingSide
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="T:SOLDELIN.Entities.Public.DorviRixComponents" /> class.
		/// </summary>
		public DorviRixComponents() : base()
		{
		}
	}
}
