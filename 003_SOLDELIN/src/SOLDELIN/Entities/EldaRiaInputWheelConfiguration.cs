using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;

namespace SOLDELIN.Entities
{
	/// <summary>
	/// Represents the input configuration of a rotary wheel.
	/// </summary>
	[Guid("1F007968-2922-4836-ACA6-4750B2FE5ED2")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IEldaRiaInputWheelConfiguration))]
	public class EldaRiaInputWheelConfiguration : IEldaRiaInputWheelConfiguration, ICloneable
	{
		/// <summary>
		/// Defaults describe a wheel that is usable without further setup: an RHX wheel of diameter
		/// 500 with width WW_200, wave height A16 and a condensation surface. The boolean options
		/// start false.
		/// </summary>
		public EldaRiaInputWheelConfiguration()
		{
			WheelType = DorviRixWheelType.RHX;
			WheelDiameter = 500;
			WheelWidth = DorviRixWheelWidth.WW_200;
			WheelWaveHeight = DorviRixWheelWaveHeight.A16;
			WheelSurfaceType = DorviRixWheelSurfaceType.CONDENSATION;
		}

		/// <summary>
		/// Gets or sets the type of the wheel.
		/// </summary>
		/// <value>The type of the wheel.</value>
		public DorviRixWheelType WheelType
		{
			get { return _wheelType; }
			set
			{
				_wheelType = value;
			}
		}

		/// <summary>
		/// Gets or sets the diameter of the wheel.
		/// </summary>
		/// <value>The diameter of the wheel.</value>
		[PhysicalQuantity(PhysicalQuantityType.LENGTH)]
		public double WheelDiameter
		{
			// The diameter is stored as given, with no range check. Callers that size casings
			// against it should expect values above the supplied maximum to be accepted here.
			get { return _wheelDiameter; }
			set
			{
				_wheelDiameter = value;
			}
		}

		[PhysicalQuantity(PhysicalQuantityType.LENGTH)]
		public double WheelWidthValue
		{
			// This is derived from the WheelWidth option through GetProductOptionValue, so it
			// changes whenever WheelWidth is set and has no field of its own.
			get { return WheelWidth.GetProductOptionValue<double>(); }
		}

		[PhysicalQuantity(PhysicalQuantityType.LENGTH)]
		public double WheelWaveHeightValue
		{
			// This is derived from the WheelWaveHeight option in the same way, so a new wave
			// height enum member needs a product option value or this getter cannot yield a
			// length.
			get { return WheelWaveHeight.GetProductOptionValue<double>(); }
		}

		/// <summary>
		/// Gets or sets the width of the wheel.
		/// </summary>
		/// <value>The width of the wheel.</value>
		public DorviRixWheelWidth WheelWidth
		{
			get { return _wheelWidth; }
			set
			{
				_wheelWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the wheel wave.
		/// </summary>
		/// <value>The height of the wheel wave.</value>
		public DorviRixWheelWaveHeight WheelWaveHeight
		{
			get { return _wheelWaveHeight; }
			set
			{
				_wheelWaveHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the wheel surface.
		/// </summary>
		/// <value>The type of the wheel surface.</value>
		public DorviRixWheelSurfaceType WheelSurfaceType
		{
			get { return _wheelSurfaceType; }
			set
			{
				_wheelSurfaceType = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is segmentized].
		/// </summary>
		/// <value><c>true</c> if [is segmentized]; otherwise, <c>false</c>.</value>
		public bool IsSectorized
		{
			// The public name says sectorized while the backing field says segmentized. Both refer
			// to the same single flag.
			get { return _isSegmentized; }
			set
			{
				_isSegmentized = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is stainless steel bearing].
		/// </summary>
		/// <value><c>true</c> if [is stainless steel bearing]; otherwise, <c>false</c>.</value>
		public bool IsStainlessSteelBearing
		{
			get { return _isStainlessSteelBearing; }
			set
			{
				_isStainlessSteelBearing = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is antibacterial].
		/// </summary>
		/// <value><c>true</c> if [is antibacterial]; otherwise, <c>false</c>.</value>
		public bool WheelWithAntibacterialTreatment
		{
			get { return _isAntibacterial; }
			set
			{
				_isAntibacterial = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is rhx.
		/// </summary>
		/// <value><c>true</c> if this instance is rhx; otherwise, <c>false</c>.</value>
		public bool IsRhx
		{
			// This is computed from WheelType on every read, so it stays in step when the type is
			// changed after construction.
			get { return WheelType.Equals(DorviRixWheelType.RHX); }
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			// A shallow copy is enough because every field is an enum, a double or a bool. Adding
			// a reference-type field would make clones share it.
			return MemberwiseClone();
		}

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private DorviRixWheelType _wheelType;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private double _wheelDiameter;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private DorviRixWheelWidth _wheelWidth;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private DorviRixWheelWaveHeight _wheelWaveHeight;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private DorviRixWheelSurfaceType _wheelSurfaceType;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private bool _isSegmentized;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private bool _isStainlessSteelBearing;

		[SuppressMessage("ReSharper", "NotAccessedField.Local")]
		private bool _isAntibacterial;
	}
}
