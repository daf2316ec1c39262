/*
 * Holds a numeric Value together with a Measure string and a PhysicalQuantityType, and supports
 * rounding, text formatting, value equality and arithmetic and comparison operators. Every
 * arithmetic and ordering operator first requires both operands to have the same Measure string,
 * and throws FormatException when they differ. A null left operand gives null from arithmetic and
 * false from ordering. Equality and the hash both use Measure, Value and Type, so equal instances
 * hash alike. All three properties have public setters, so an instance used as a dictionary key
 * must not change afterwards.
 */
using System;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace FENLANIX.Component.PhysicalQuantities.Entities
{
    [Serializable]
    [Guid("6654599A-E008-4A14-9D2D-B0064C3C3818")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PhysicalQuantity : IPhysicalQuantity
    {
        public string Measure { get; set; }
        public double Value { get; set; }
        public PhysicalQuantityType Type { get; set; }

        /// <summary>
        /// Uses Math.Round's default banker's rounding, so Value 2.5 with decimals 0 gives 2 and
        /// 3.5 gives 4; decimals outside 0 to 15 throws ArgumentOutOfRangeException.
        /// </summary>
        public double Round(int decimals)
        {
            return Math.Round(Value, decimals);
        }

        /// <summary>
        /// This overrides object.ToString, so a call through an object or interface reference
        /// reaches it. It formats Value and Measure, for example "12.5
        /// mm".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", Value, Measure);
        }

        /// <summary>
        /// Goes through Round, so Value 12.345 with decimals 1 and Measure "mm" gives "12.3 mm";
        /// the decimal separator follows the current culture.
        /// </summary>
        public string ToString(int decimals)
        {
            return string.Format("{0} {1}", Round(decimals), Measure);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so an instance of a derived class never equals a
            // base PhysicalQuantity through this overload.
            if (obj.GetType() != GetType()) return false;
            return Equals((PhysicalQuantity)obj);
        }

        protected bool Equals(PhysicalQuantity other)
        {
            if (ReferenceEquals(null, other)) return false;
            // double.Equals treats NaN as equal to NaN, unlike ==, so two NaN quantities with the
            // same Measure and Type compare equal. The Measure comparison is ordinal and
            // case-sensitive.
            return string.Equals(Measure, other.Measure) && Value.Equals(other.Value) && (Type == other.Type);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiplications by 397 wrap on overflow instead of throwing in a
            // checked build; a null Measure adds 0.
            unchecked
            {
                var hashCode = (Measure != null ? Measure.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ Value.GetHashCode();
                hashCode = (hashCode*397) ^ (int) Type;
                return hashCode;
            }
        }

        /// <summary>
        /// The result takes Measure from mv1 but Type from mv2, so the two operands' Types may
        /// differ; for example 2 mm + 3 mm gives 5 mm. The right operand has no null check, so a
        /// null mv2 fails when its Measure is read.
        /// </summary>
        public static PhysicalQuantity operator +(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return null;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return new PhysicalQuantity
            {
                Measure = mv1.Measure,
                Type = mv2.Type,
                Value = mv1.Value + mv2.Value
            };
        }

        public static PhysicalQuantity operator -(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return null;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return new PhysicalQuantity
            {
                Measure = mv1.Measure,
                Type = mv2.Type,
                Value = mv1.Value - mv2.Value
            };
        }

        /// <summary>
        /// The Measure is kept as is, not squared, so 2 mm * 3 mm gives Value 6 with Measure "mm".
        /// </summary>
        public static PhysicalQuantity operator *(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return null;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return new PhysicalQuantity
            {
                Measure = mv1.Measure,
                Type = mv2.Type,
                Value = mv1.Value*mv2.Value
            };
        }

        /// <summary>
        /// Dividing by a zero Value follows double rules and gives Infinity or NaN instead of
        /// throwing.
        /// </summary>
        public static PhysicalQuantity operator /(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return null;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return new PhysicalQuantity
            {
                Measure = mv1.Measure,
                Type = mv2.Type,
                Value = mv1.Value/mv2.Value
            };
        }

        /// <summary>
        /// A null left operand makes every ordering operator return false, so both null &lt; x and
        /// null &gt;= x are false.
        /// </summary>
        public static bool operator <(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return false;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return mv1.Value < mv2.Value;
        }

        public static bool operator >(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return false;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return mv1.Value > mv2.Value;
        }

        public static bool operator <=(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return false;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return mv1.Value <= mv2.Value;
        }

        public static bool operator >=(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return false;
            if (!mv1.Measure.Equals(mv2.Measure))
                throw new FormatException(string.Format("Measures [{0}] and [{1}] are not compatible", mv1.Measure,
                    mv2.Measure));

            return mv1.Value >= mv2.Value;
        }

        /// <summary>
        /// Two nulls compare equal. When mv1 is not null, mv1.Equals(mv2) resolves to the protected
        /// Equals(PhysicalQuantity) overload, so the exact-type check in Equals(object) is skipped.
        /// </summary>
        public static bool operator ==(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return ReferenceEquals(null, mv2);

            return mv1.Equals(mv2);
        }

        public static bool operator !=(PhysicalQuantity mv1, PhysicalQuantity mv2)
        {
            if (ReferenceEquals(null, mv1)) return !ReferenceEquals(null, mv2);

            return !mv1.Equals(mv2);
        }
    }
}
