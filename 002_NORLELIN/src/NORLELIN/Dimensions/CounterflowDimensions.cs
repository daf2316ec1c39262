/*
 * Holds a counterflow exchanger's dimensions as millimetre numbers and exposes them as physical
 * length quantities. Both constructors pass the model's dimensions to the base class and keep
 * depth, height, total width and block widths. The single-width constructor delegates to the block
 * constructor with zero bypass and one block. Each property converts its stored millimetre value
 * through the converter on every read, using the millimetre unit and the LENGTH quantity type.
 */
namespace NORLELIN.Dimensions
{
    using FENLANIX.Component.PhysicalQuantities.Abstract;
    using NORLELIN.Abstracts.Entities;

    using FENLANIX.Component.PhysicalQuantities.Entities;

    using System;
    using System.Linq;

    internal class CounterflowDimensions : CounterflowModels.CounterflowDimensions, ICounterflowExchangerDimensions, ICounterflowModelDimensions
    {
        /// <summary>
        /// Set from the model's GetWidth value, not from the width argument.
        /// </summary>
        internal readonly double depthMillimeters;
        internal readonly double heightMillimeters;
        /// <summary>
        /// Exchanger width plus bypass width; for example, width 1200 and bypass 300 give 1500.
        /// </summary>
        internal readonly double totalWidthMillimeters;
        /// <summary>
        /// Kept by reference as passed, not copied.
        /// </summary>
        internal readonly double[] blockWidthValues;
        /// <summary>
        /// Assigned only by the single-width constructor; the block constructor leaves it null.
        /// </summary>
        private readonly ICounterflowInputBypassConfiguration bypassConfiguration;

        /// <summary>
        /// The model's dimensions with the total width as one block, for an exchanger that could
        /// not be sized.
        /// </summary>
        internal CounterflowDimensions(IPhysicalQuantityFactory quantityFactory, CounterflowModels.CounterflowDimensions modelDimensions, double width, ICounterflowInputBypassConfiguration bypassConfiguration)
            : this(quantityFactory, modelDimensions, width, 0, new[] { width })
        {
            // Runs after the chained constructor, so the block widths are already { width } and
            // the total width equals width.
            this.bypassConfiguration = bypassConfiguration;
        }

        /// <summary>
        /// The model's dimensions with the exchanger width split into blocks; the total width adds
        /// the bypass width to the exchanger width.
        /// </summary>
        internal CounterflowDimensions(IPhysicalQuantityFactory quantityFactory, CounterflowModels.CounterflowDimensions modelDimensions, double width, double bypassWidth, double[] blockWidths)
            : base(quantityFactory, modelDimensions.GetWidth(), modelDimensions.GetHeight(), modelDimensions.GetMaximumWidth(), modelDimensions.GetFlangeWidth(), modelDimensions.GetFlangeHeight(), modelDimensions.GetCoverBorderWidth(), modelDimensions.GetMinimumWidth(), modelDimensions.GetDiagonal(), modelDimensions.GetInnerWidth())
        {
            depthMillimeters = modelDimensions.GetWidth();
            heightMillimeters = modelDimensions.GetHeight();
            // When called from the single-width constructor, bypassWidth is 0, so the total equals
            // width.
            totalWidthMillimeters = width + bypassWidth;
            blockWidthValues = blockWidths;
        }
        public PhysicalQuantity Depth
        {
            get { return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.LENGTH), depthMillimeters, FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.UNDEFINED); }
        }

        public PhysicalQuantity Height2
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.LENGTH), heightMillimeters, FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.UNDEFINED);
            }
        }

        [Obsolete("This property is obsolete. This information is not actual")]
        public int BlocksCount
        {
            // Equals 1 when the instance is built through the single-width constructor.
            get { return blockWidthValues.Length; }
        }

        [Obsolete("This property is obsolete. This information is not actual")]
        public PhysicalQuantity[] BlocksWidth
        {
            get
            {
                // The converter, unit and length type are fetched once and reused for every block,
                // rather than fetched again inside the projection.
                var converter = GetConverter();
                var millimeter = converter.Millimeter;
                var lengthType = converter.Get(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.LENGTH);
                // Builds a new array on each read, with one quantity per block width in the same
                // order.
                return blockWidthValues.Select(mw => converter.ConvertToPhysicalQuantity(millimeter, lengthType, mw, FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.UNDEFINED)).ToArray();
            }
        }

        public PhysicalQuantity TotalWidth
        {
            get
            {
                return GetConverter().ConvertToPhysicalQuantity(GetConverter().Millimeter, GetConverter().Get(FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.LENGTH), this.totalWidthMillimeters, FENLANIX.Component.PhysicalQuantities.Enums.PhysicalQuantityType.UNDEFINED);
            }
        }
    }
}
