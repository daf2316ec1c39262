/*
 * Describes one counterflow exchanger model. It inherits its plate and outer sizes from
 * CounterflowDimensions, and it carries a catalogue identity (prefix, number, alias), seven tuning
 * coefficients and limits converted to the converter's length unit. Ratio and tolerance math goes
 * to an injected ICalculator. A composite model is built from a base model and takes its outer
 * width and height from the NONE record of its damper collection. Callers ask
 * WithDampersConfiguration or WithoutDamperConfiguration for the sizes that apply to a damper
 * setup, and get back either a record from the damper collection or the model itself.
 */
using Counterflow.Calculation;
using Counterflow.Dampers;
using CounterflowModels;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using NORLELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using System;
using System.Linq;

namespace Counterflow.Models
{
	internal class CounterflowModel
		: CounterflowDimensions, ICounterflowModel
	{
		// fields
		#region fields

		internal readonly ICalculator calculator;
		/// <summary>
		/// Source of the sizes that depend on the damper setup, also exposed as
		/// DimensionsConfiguration; when it is null, every damper lookup returns the model itself.
		/// </summary>
		internal readonly DamperCollection dampersConfiguration;
		/// <summary>
		/// Set only by the composite constructor and null otherwise, which is what HasBaseExchanger
		/// and BaseExchanger report.
		/// </summary>
		internal readonly CounterflowModel baseExchanger;
		/// <summary>
		/// Coefficients A to F keep the field default of 0 until set, while G starts at 1 from the
		/// constructor.
		/// </summary>
		private double coefficientA;
		private double coefficientB;
		private double coefficientC;
		private double coefficientD;
		private double coefficientE;
		private double coefficientF;
		private double coefficientG;

		#endregion

		// constructors
		#region constructors

		internal CounterflowModel(Guid guid, IPhysicalQuantityFactory quantityFactory, double xCoefficient, double yCoefficient, string prefix, string alias, int number, int nbOfPlates, ICalculator calculator,
			PlatesDistance[] availableDistancesBetweenPlates = null,
			double defaultPlateWidth = 248,
			double defaultPlateHeight = 22,
			double defaultPlateThickness = 8,
			DamperCollection dimensionsConfiguration = null,
			int minimumBypassWidth = 50)
			: base(quantityFactory, xCoefficient, yCoefficient, nbOfPlates, defaultPlateWidth, defaultPlateHeight, defaultPlateThickness, 100, 0, 0)
		{
			// Tolerance limits are held in millimetres and turned into quantities by
			// MinimumTolerance and MaximumTolerance, giving a band from -1 mm to +2 mm.
			MinTolerance = -1;
			MaxTolerance = 2;
			SetCoefficientG(1);
			Guid = guid;
			this.calculator = calculator;
			Prefix = prefix;
			Alias = alias;
			Number = number;
			MinimumBypassWidthIntern = minimumBypassWidth;
			AvailablePlatesDistances = availableDistancesBetweenPlates;
			dampersConfiguration = dimensionsConfiguration;
		}

		/// <summary>
		/// A model made of count blocks of the base model. Its outer sizes are those of the
		/// reference (NONE) record of its damper collection, which the catalogue keeps in step
		/// with the model; the flange and border figures come with the arguments as for any model.
		/// </summary>
		internal CounterflowModel(Guid guid, CounterflowModel baseModel, int count, string prefix, string alias, int number, int nbOfPlates, ICalculator calculator,
			PlatesDistance[] availableDistancesBetweenPlates,
			double defaultPlateWidth,
			double defaultPlateHeight,
			double defaultPlateThickness,
			DamperCollection dimensionsConfiguration,
			int minimumBypassWidth)
			: this(guid, baseModel.GetConverter(), GetReferenceDimensions(dimensionsConfiguration).GetWidth(), GetReferenceDimensions(dimensionsConfiguration).GetHeight(), prefix, alias, number, nbOfPlates, calculator,
				availableDistancesBetweenPlates, defaultPlateWidth, defaultPlateHeight, defaultPlateThickness, dimensionsConfiguration, minimumBypassWidth)
		{
			// Assigned only after the chained constructor has run, so during that call the model
			// still reports no base exchanger.
			baseExchanger = baseModel;
		}

		#endregion

		// methods
		#region methods

		private static CounterflowDimensions GetReferenceDimensions(DamperCollection dampers)
		{
			// First throws when no record has shaft position NONE, and a null collection fails on
			// GetDampers, so a composite model cannot be built without a reference record; the
			// composite constructor calls this twice, once for the width and once for the height.
			return dampers.GetDampers().First(x => x.GetShaftPosition() == DamperShaftPosition.NONE).GetDetails();
		}

		internal bool HasBaseExchanger()
		{
			return baseExchanger != null;
		}

		internal void SetCoefficientA(double value)
		{
			coefficientA = value;
		}

		internal double GetCoefficientA()
		{
			return coefficientA;
		}

		internal void SetCoefficientB(double value)
		{
			coefficientB = value;
		}

		internal double GetCoefficientB()
		{
			return coefficientB;
		}

		internal void SetCoefficientC(double value)
		{
			coefficientC = value;
		}

		internal double GetCoefficientC()
		{
			return coefficientC;
		}

		internal void SetCoefficientD(double value)
		{
			coefficientD = value;
		}

		internal double GetCoefficientD()
		{
			return coefficientD;
		}

		internal void SetCoefficientE(double value)
		{
			coefficientE = value;
		}

		internal double GetCoefficientE()
		{
			return coefficientE;
		}

		internal void SetCoefficientF(double value)
		{
			coefficientF = value;
		}

		internal double GetCoefficientF()
		{
			return coefficientF;
		}

		internal void SetCoefficientG(double value)
		{
			coefficientG = value;
		}

		internal double GetCoefficientG()
		{
			return coefficientG;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double InterpolateBypassRatio(double inputTemperature, double platesDistance)
		{
			// The result is whatever the calculator's Blend gives for the pair; nothing here
			// checks or clamps it.
			return calculator.Blend(inputTemperature, platesDistance);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double ComputeToleranceFactor(double height)
		{
			// Delegates to the calculator's Normalize; the model adds nothing of its own to the
			// result.
			return calculator.Normalize(height);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal CounterflowDimensions WithDampersConfiguration(ICounterflowInputDampersConfiguration damperConfiguration)
		{
			return GetInternalPerformance(damperConfiguration);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal CounterflowDimensions WithoutDamperConfiguration()
		{
			// Same as passing the default FENLANIX configuration to WithDampersConfiguration.
			return GetInternalPerformance(null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private CounterflowDimensions GetInternalPerformance(ICounterflowInputDampersConfiguration damperConfiguration)
		{
			// Without a damper collection there is nothing to look up, so the model's own sizes
			// are returned whatever setup was asked for.
			if (DimensionsConfiguration == null)
				return this;

			// A missing damper setup is replaced by a default FENLANIX configuration, so the
			// lookup below always runs against a concrete shaft position.
			if (damperConfiguration == null)
				damperConfiguration = new NordeVexInputDampersConfiguration();
			// A record matches only if its shaft position equals the setup's shaft position and
			// its inverted flag equals the setup's return-air flag; among several matches the
			// first in collection order wins.
			var dimensionConfiguration = dampersConfiguration.GetDampers().FirstOrDefault(x => x.GetShaftPosition() == damperConfiguration.DamperShaftPosition && x.GetIsInverted() == damperConfiguration.IncludeReturnAirDamper);
			// An unmatched setup falls back to the model's own sizes instead of failing.
			if (dimensionConfiguration == null)
				return this;
			return dimensionConfiguration.GetDetails();
		}

		#endregion

		// properties
		#region properties

		public Guid Guid { get; }
		public string Prefix { get; }
		/// <summary>
		/// Example: prefix "CF" and number 12 give "CF12"; with alias "X", FullName is "CF12 (X)",
		/// and an empty or null alias adds nothing.
		/// </summary>
		public string Name => $"{Prefix}{Number}";
		public string FullName => Name + (string.IsNullOrEmpty(Alias) ? string.Empty : " (" + Alias + ")");
		public ICounterflowModel BaseExchanger => baseExchanger;
		private int MinimumBypassWidthIntern { get; }
		private double MinTolerance { get; }
		private double MaxTolerance { get; }
		public string Alias { get; }
		public int Number { get; }
		public PlatesDistance[] AvailablePlatesDistances { get; }
		public ICounterflowModelDimensionsConfiguration DimensionsConfiguration => dampersConfiguration;
		/// <summary>
		/// The stored width is in millimetres (50 by default) and is converted to the converter's
		/// length unit on every read; the maximum is a fixed 1000 mm.
		/// </summary>
		public PhysicalQuantity MinimumBypassWidth => GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), MinimumBypassWidthIntern, PhysicalQuantityType.UNDEFINED);
		public PhysicalQuantity MaximumBypassWidth => GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), 1000, PhysicalQuantityType.UNDEFINED);
		public PhysicalQuantity MinimumTolerance => GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), MinTolerance, PhysicalQuantityType.UNDEFINED);
		public PhysicalQuantity MaximumTolerance => GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), MaxTolerance, PhysicalQuantityType.UNDEFINED);
		/// <summary>
		/// These capability flags default to false and can be set only from inside the assembly.
		/// </summary>
		public bool CanBeEquippedDampers { get; internal set; }
		public bool IsKombi { get; internal set; }
		public bool IsQuarto { get; internal set; }
		public bool IsHexa { get; internal set; }
		public bool IsJumbo { get; internal set; }
		public bool CanBeEquippedPlasticStripHandle { get; internal set; }

		#endregion
	}
}
