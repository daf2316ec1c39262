namespace NORLELIN.Converters
{
    using FENLANIX.Component.PhysicalQuantities.Abstract;



    /// <summary>
    /// Base entity which points to converter.
    /// </summary>
    internal class QuantityConverterEntity : NORLELIN.Entities.FENLANIXBaseEntity
    {
        private readonly IPhysicalQuantityFactory _converter;

        /// <summary>
        /// Constructor with main input parameters.
        /// </summary>
        /// <param name="converter">Global physical quantities provider.</param>
        internal QuantityConverterEntity(IPhysicalQuantityFactory converter)
            : base()
        {
            // The converter is stored as given; a null here only fails later, when a derived class
            // calls GetConverter.
            this._converter = converter;
        }

        /// <summary>
        /// Get converted provider.
        /// </summary>
        /// <returns>Physical quantities provider.</returns>
        protected IPhysicalQuantityFactory GetConverter()
        {
            // Derived entities use this to turn their stored millimetre values into the user's
            // length units.
            return this._converter;
        }
    }
}
