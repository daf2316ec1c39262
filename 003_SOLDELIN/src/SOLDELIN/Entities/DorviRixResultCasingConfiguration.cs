using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using FENLANIX.Component.PhysicalQuantities.Abstract;
using FENLANIX.Component.PhysicalQuantities.Entities;
using FENLANIX.Component.PhysicalQuantities.Enums;
using SOLDELIN.Enums;
using PhysicalQuantityAttribute = FENLANIX.Component.PhysicalQuantities.Attributes.PhysicalQuantityAttribute;

namespace SOLDELIN.Entities
{
    /// <summary>
    /// IDorviRixResultCasingConfiguration Entity.
    /// SOLDELIN.Abstracts.IDorviRixResultCasingConfiguration implementor.
    /// </summary>
    [Guid("73492CB2-D482-487C-923D-A205FE5A37F4")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(SOLDELIN.Abstracts.IDorviRixResultCasingConfiguration))]
    public class DorviRixResultCasingConfiguration : EldaRiaInputCasingConfiguration, SOLDELIN.Abstracts.IDorviRixResultCasingConfiguration
    {
        /// <summary>
        /// Supplies the unit converters for Length, Height and Width. The constructor does not
        /// check it for null, so a null provider fails only when one of those properties is read.
        /// </summary>
        private readonly IPhysicalQuantitiesProvider _physicalQuantitiesProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DorviRixResultCasingConfiguration"/> object.
        /// </summary>
        internal DorviRixResultCasingConfiguration(IPhysicalQuantitiesProvider pqp)
        {
            // Initializations
            _physicalQuantitiesProvider = pqp;
        }

        /// <summary>
        /// Gets the overall casing length.
        /// </summary>
        /// <value>
        /// The overall casing length.
        /// </value>
        public PhysicalQuantity Length
        {
            get
            {
                // The stored CasingLength is read as millimetres and wrapped as a distance
                // quantity. It is rebuilt on every read, so it always follows the current
                // CasingLength.
                return _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Millimeter, _physicalQuantitiesProvider.Millimeter, CasingLength);
            }
        }

        /// <summary>
        /// Gets the casing height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public PhysicalQuantity Height
        {
            get
            {
                // Like Length, this wraps CasingHeight as a millimetre distance on each read and
                // stores nothing.
                return _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Millimeter, _physicalQuantitiesProvider.Millimeter, CasingHeight);
            }
        }

        /// <summary>
        /// Gets the casing width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public PhysicalQuantity Width
        {
            get
            {
                // Like Length, this wraps CasingWidth as a millimetre distance on each read and
                // stores nothing.
                return _physicalQuantitiesProvider.ConvertToPhysicalQuantity(_physicalQuantitiesProvider.Millimeter, _physicalQuantitiesProvider.Millimeter, CasingWidth);
            }
        }
    }
}
