using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;
using SOLDELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// Object that holds the chosen result Wheel of the FENLANIX.REHE Rotary Product.
    /// </summary>
    [Guid("204032B2-5D9C-45D3-8AAF-2704FC6F3383")]
    [ComDefaultInterface(typeof(IDorviRixResultWheelConfiguration))]
    [ComVisible(true)]
    public class DorviRixResultWheelConfiguration : EldaRiaInputWheelConfiguration , IDorviRixResultWheelConfiguration
    {
        /// <summary>
        /// Used on every read of the length values below. It has to be set for those getters to
        /// work, because the constructor stores it without a check.
        /// </summary>
        private readonly IPhysicalQuantitiesProvider m_PhysicalQuantitiesProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixResultWheelConfiguration"/> class.
        /// </summary>
        /// <param name="pqp">The physical quantities provider.</param>
        public DorviRixResultWheelConfiguration(IPhysicalQuantitiesProvider pqp)
        {
            m_PhysicalQuantitiesProvider = pqp;
        }

        #region Public Properties
        /// <summary>
        /// Gets the wheel diameter value.
        /// </summary>
        public PhysicalQuantity WheelDiameterValue
        {
            get
            {
                // The raw WheelDiameter is taken to be in the internal system length unit. The
                // second argument is the user's display length unit, so the quantity is converted
                // to and shown in that unit.
                return m_PhysicalQuantitiesProvider.ConvertToPhysicalQuantity(
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH),
                    WheelDiameter);
            }
        }

        /// <summary>
        /// Gets the wheel Wave Height value.
        /// </summary>
        public PhysicalQuantity WheelWaveHeightValue
        {
            get
            {
                // The wave height is a product option, read as a double before it is wrapped, in
                // the internal system length unit like the diameter.
                return m_PhysicalQuantitiesProvider.ConvertToPhysicalQuantity(
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH),
                    WheelWaveHeight.GetProductOptionValue<double>());
            }
        }

        /// <summary>
        /// Gets the The wheel width value.
        /// </summary>
        public PhysicalQuantity WheelWidthValue
        {
            get
            {
                // The width is read from its product option as a double and is treated as the
                // internal system length unit, like the other two dimensions.
                return m_PhysicalQuantitiesProvider.ConvertToPhysicalQuantity(
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH, PhysicalQuantitiesSystem.SI),
                    m_PhysicalQuantitiesProvider.Get(PhysicalQuantityType.LENGTH),
                    WheelWidth.GetProductOptionValue<double>());
            }
        }
        #endregion
    }
}
