/*
 * Holds a counterflow model's dimensions as plain doubles, treated as millimetres, and exposes
 * each one as a length quantity through the converter inherited from the base class. The
 * constructor stores the raw sizes. When no diagonal or inner width is passed, it derives them
 * from width, height, flange size and cover border. Internal getter and setter pairs read and
 * write the fields directly. The public properties call those getters and convert on every read,
 * so a later setter call shows up in the next property read.
 */
using System;
using NORLELIN.Abstracts.Entities;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using FENLANIX.Component.PhysicalQuantities.Abstract;

#pragma warning disable 1591

namespace CounterflowModels
{
    internal class CounterflowDimensions : NORLELIN.Converters.QuantityConverterEntity, NORLELIN.Abstracts.Entities.ICounterflowModelDimensions
    {
        /// <summary>
        /// Backing fields for the dimensions, all in millimetres; nothing here enforces ranges or
        /// relations between them.
        /// </summary>
        private double _width;
        private double _height;
        private double _innerWidth;
        private double _diagonal;
        private double _flangeWidth;
        private double _flangeHeight;
        private double _maximumWidth;
        private double _minimumWidth;
        private double _coverBorderWidth;

        /// <summary>
        /// Builds a new quantity from the stored millimetre width on each read; Height, InnerWidth,
        /// Diagonal, the flange sizes, MaximumWidth and CoverBorderWidth follow the same pattern
        /// with their own getter.
        /// </summary>
        public PhysicalQuantity Width
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetWidth(), PhysicalQuantityType.UNDEFINED);
            }
        }
        public PhysicalQuantity Height
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetHeight(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity InnerWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetInnerWidth(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity Diagonal
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetDiagonal(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity FlangeWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetFlangeWidth(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity FlangeHeight
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetFlangeHeight(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity MaximumWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetMaximumWidth(), PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity MinimumWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), 100, PhysicalQuantityType.UNDEFINED);
            }
        }

        public PhysicalQuantity CoverBorderWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(PhysicalQuantityType.LENGTH), GetCoverBorderWidth(), PhysicalQuantityType.UNDEFINED);
            }
        }

        /// <summary>
        /// A diagonal or inner width of 0 marks the value to be derived, so an explicit 0 cannot be
        /// stored through this constructor.
        /// </summary>
        internal CounterflowDimensions(IPhysicalQuantityFactory quantityFactory, double width, double height, double maximumWidth, double flangeWidth = 248, double flangeHeight = 22, double coverBorderWidth = 8, double minimumWidth = 100, double diagonal = 0, double innerWidth = 0) : base(quantityFactory)
        {
            // Must come before the inner width step, which reads the border back through
            // GetCoverBorderWidth.
            SetCoverBorderWidth(coverBorderWidth);
            SetWidth(width);
            SetHeight(height);
            // The diagonal is the distance between the half sizes of body and flange, rounded up.
            // With width 600, height 500 and the default flange 248 by 22, the offsets are 250 -
            // 11 = 239 and 300 - 124 = 176. The sum of squares is 88097, whose root of about 296.8
            // rounds up to 297.
            SetDiagonal(diagonal.Equals(default(double)) ? global::System.Math.Ceiling(global::System.Math.Sqrt(global::System.Math.Pow(height / 2 - flangeHeight / 2, 2) + global::System.Math.Pow(width / 2 - flangeWidth / 2, 2))) : diagonal);
            // Uses the diagonal just stored. In the example above it gives 297 - 8 * 2 = 281.
            SetInnerWidth(innerWidth.Equals(default(double)) ? GetDiagonal() - GetCoverBorderWidth() * 2 : innerWidth);
            SetMaximumWidth(maximumWidth);
            SetMinimumWidth(minimumWidth);
            // The diagonal step used the flangeHeight and flangeWidth parameters directly, so
            // storing the flange sizes this late does not change it.
            SetFlangeHeight(flangeHeight);
            SetFlangeWidth(flangeWidth);
        }

        /// <summary>
        /// Setters assign without checks. Changing width or height after construction does not
        /// recompute the diagonal or inner width.
        /// </summary>
        internal void SetWidth(double value)
        {
            _width = value;
        }

        internal double GetWidth()
        {
            return _width;
        }

        internal void SetHeight(double value)
        {
            _height = value;
        }

        internal double GetHeight()
        {
            return _height;
        }

        internal void SetInnerWidth(double value)
        {
            _innerWidth = value;
        }

        internal double GetInnerWidth()
        {
            return _innerWidth;
        }

        /// <summary>
        /// Setting the diagonal later likewise leaves the stored inner width as it was.
        /// </summary>
        internal void SetDiagonal(double value)
        {
            _diagonal = value;
        }

        internal double GetDiagonal()
        {
            return _diagonal;
        }

        internal void SetFlangeWidth(double value)
        {
            _flangeWidth = value;
        }

        internal double GetFlangeWidth()
        {
            return _flangeWidth;
        }

        internal void SetFlangeHeight(double value)
        {
            _flangeHeight = value;
        }

        internal double GetFlangeHeight()
        {
            return _flangeHeight;
        }

        internal void SetMaximumWidth(double value)
        {
            _maximumWidth = value;
        }

        internal double GetMaximumWidth()
        {
            return _maximumWidth;
        }

        internal void SetMinimumWidth(double value)
        {
            _minimumWidth = value;
        }

        internal double GetMinimumWidth()
        {
            return _minimumWidth;
        }

        /// <summary>
        /// The inner width was derived once from the border passed to the constructor. A new border
        /// does not update it.
        /// </summary>
        internal void SetCoverBorderWidth(double value)
        {
            _coverBorderWidth = value;
        }

        internal double GetCoverBorderWidth()
        {
            return _coverBorderWidth;
        }
    }
}
