/*
 * Describes a counterflow bypass by its type, position, fixed flag, raw width and pressure-drop
 * numbers, and an optional dampers configuration, and builds a description code from them. Width
 * and PressureDrop are rebuilt on each read by passing the stored doubles through the
 * IPhysicalQuantityFactory parent. That parent must be non-null and is shared with copies made by
 * WithDampersConfiguration. GetDescriptionCode joins the bypass code and then the damper code,
 * each built from DescriptionCodeFieldAttribute prefixes on enum values. State never changes after
 * construction, and a different damper setup needs a new instance.
 */
using System;
using System.Text;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using NORLELIN.Enums;
using NORLELIN.Entities.Attributes;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using NORLELIN.Results;

namespace CounterflowBypass
{
    internal class CounterflowBypassConfiguration : FENLANIXBaseEntity, ICounterflowResultBypassConfiguration, ICounterflowConfigureEntity
    {
        private readonly BypassType mType;
        private readonly BypassPosition mPosition;
        private readonly bool mIsFixed;
        private readonly IPhysicalQuantityFactory mParent;
        private readonly ResultDampersConfiguration mResultDamperConfiguration;

        [LocalizedDisplayName("Dampers configuration")]
        public ICounterflowResultDampersConfiguration ResultDamperConfiguration
        {
            get { return GetDampersConfiguration(); }
        }

        /// <summary>
        /// Builds a new PhysicalQuantity on every read from widthValue, the Millimeter measure and
        /// the factory's LENGTH entry, so results depend on the factory's current state.
        /// </summary>
        [LocalizedDisplayName("Bypass width")]
        public PhysicalQuantity Width
        {
            get
            {
                return mParent.ConvertToPhysicalQuantity(mParent.Millimeter,
                    mParent.Get(PhysicalQuantityType.LENGTH), widthValue,
                    PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// Same pattern as Width, using Pascal and the factory's PRESSURE entry with
        /// pressureDropValue.
        /// </summary>
        [LocalizedDisplayName("Bypass pressure drop")]
        public PhysicalQuantity PressureDrop
        {
            get
            {
                return mParent.ConvertToPhysicalQuantity(mParent.Pascal,
                    mParent.Get(PhysicalQuantityType.PRESSURE), pressureDropValue,
                    PhysicalQuantityType.UNDEFINED);
            }
        }

        [LocalizedDisplayName("Bypass type")]
        public BypassType Type
        {
            get { return mType; }
        }

        [LocalizedDisplayName("Bypass position")]
        public BypassPosition Position
        {
            get { return mPosition; }
        }

        [LocalizedDisplayName("Is Bypass fixed")]
        public bool IsFixed
        {
            get { return mIsFixed; }
        }

        /// <summary>
        /// Kept as raw doubles so WithDampersConfiguration can copy them without another conversion
        /// through the factory.
        /// </summary>
        internal readonly double widthValue;
        internal readonly double pressureDropValue;

        internal CounterflowBypassConfiguration(IPhysicalQuantityFactory parent, BypassType type, BypassPosition position, bool isFixed,
            double width, double pressureDrop)
        {
            // A null parent is rejected here because the Width, PressureDrop and code getters all
            // dereference it.
            if (parent == null)
            {
                throw new NullReferenceException("Parent is not set to an instance");
            }
            mParent = parent;
            widthValue = width;
            mParent = parent;
            mType = type;
            mPosition = position;
            mIsFixed = isFixed;
            pressureDropValue = pressureDrop;
        }

        /// <summary>
        /// The shorter constructor leaves the dampers configuration null, which makes GetDamperCode
        /// return an empty string.
        /// </summary>
        internal CounterflowBypassConfiguration(IPhysicalQuantityFactory parent, BypassType type, BypassPosition position, bool isFixed,
            double width,
            double pressureDrop, ResultDampersConfiguration damperConfiguration)
            : this(parent, type, position, isFixed, width, pressureDrop)
        {
            mResultDamperConfiguration = damperConfiguration;
        }

        internal ResultDampersConfiguration GetDampersConfiguration()
        {
            return mResultDamperConfiguration;
        }

        /// <summary>
        /// The bypass part always comes first, for example "F600" followed by any damper part.
        /// </summary>
        public string GetDescriptionCode()
        {
            var builder = new StringBuilder();
            builder.Append(GetBypassCode());
            builder.Append(GetDamperCode());
            return builder.ToString();
        }

        private string GetBypassCode()
        {
            var enumAttribute = this.Position.GetAttribute<DescriptionCodeFieldAttribute>();
            var prefix = enumAttribute != null && enumAttribute.IsIncludeToDescriptionCode
                ? enumAttribute.Prefix
                : string.Empty;

            // "F" marks a fixed bypass and "D" any other.
            var type = IsFixed ? "F" : "D";

            // Passes the measures in the reverse order from the Width getter before the value is
            // rounded into the code.
            var width = mParent.Convert(mParent.Get(PhysicalQuantityType.LENGTH),
                mParent.Millimeter, this.Width.Value);

            // Layout is type letter, width rounded to whole units, then the position prefix; a
            // fixed bypass of width 600 whose position has no included prefix gives "F600".
            var result = string.Format("{0}{1}{2}", type, Math.Round(width, 0), prefix);

            return result;
        }

        private string GetDamperCode()
        {
            if (ResultDamperConfiguration == null)
            {
                return string.Empty;
            }

            var attr = ResultDamperConfiguration.DamperShaft.GetAttribute<DescriptionCodeFieldAttribute>();
            // The shaft prefix gets a leading "-" only when its attribute exists and is marked for
            // inclusion.
            var prefix = attr != null && attr.IsIncludeToDescriptionCode ? "-" + attr.Prefix : string.Empty;

            var type = DamperType.NONE;

            // Position C maps to the C-series damper types and every other position to the
            // S-series. A shaft position other than L, R or MB leaves type as NONE, and NONE's own
            // attribute then decides the prefix.
            switch (this.Position)
            {
                case BypassPosition.C:
                    switch (ResultDamperConfiguration.DamperShaftPosition)
                    {
                        case DamperShaftPosition.L:
                            type = DamperType.CL;
                            break;
                        case DamperShaftPosition.R:
                            type = DamperType.CR;
                            break;
                        case DamperShaftPosition.MB:
                            type = DamperType.CM;
                            break;
                    }
                    break;
                default:
                    switch (ResultDamperConfiguration.DamperShaftPosition)
                    {
                        case DamperShaftPosition.L:
                            type = DamperType.SL;
                            break;
                        case DamperShaftPosition.R:
                            type = DamperType.SR;
                            break;
                        case DamperShaftPosition.MB:
                            type = DamperType.SM;
                            break;
                    }
                    break;
            }

            var damperTypeAttr = type.GetAttribute<DescriptionCodeFieldAttribute>();
            var damperTypePrefix = damperTypeAttr != null && damperTypeAttr.IsIncludeToDescriptionCode ? "-" + damperTypeAttr.Prefix : string.Empty;

            var returnAirSuffix = string.Empty;

            // With a return-air damper, L and R add "FRD" and MB adds "FRDC"; any other shaft
            // position throws here, so such a value must not be combined with this flag.
            if (ResultDamperConfiguration.IncludeReturnAirDamper)
            {
                switch (ResultDamperConfiguration.DamperShaftPosition)
                {
                    case DamperShaftPosition.L:
                    case DamperShaftPosition.R:
                        returnAirSuffix = "FRD";
                        break;
                    case DamperShaftPosition.MB:
                        returnAirSuffix = "FRDC";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // For an MB shaft the shaft prefix is dropped. Position C, shaft MB and a return-air
            // damper therefore give CM's prefix followed by "FRDC".
            if (ResultDamperConfiguration.DamperShaftPosition.Equals(DamperShaftPosition.MB))
            {
                prefix = string.Empty;
            }

            // Order is damper type prefix, then shaft prefix, then return-air suffix.
            var result = damperTypePrefix + prefix + returnAirSuffix;
            return result;
        }

        /// <summary>
        /// Copies every other value and shares the same parent; passing null gives a copy whose
        /// description code has no damper part.
        /// </summary>
        public CounterflowBypassConfiguration WithDampersConfiguration(ResultDampersConfiguration damperConfiguration)
        {
            return new CounterflowBypassConfiguration(mParent, Type, Position, IsFixed, widthValue, pressureDropValue, damperConfiguration);
        }
    }
}
