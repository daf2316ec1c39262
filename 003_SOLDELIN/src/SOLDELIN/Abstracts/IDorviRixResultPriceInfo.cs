using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// Price configuration of the result rotary object when price is activeted with <see cref="IDorviRixInputPriceConfiguration"/>.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("BABB9BDD-EB7E-4601-81A9-ED87FEB2F306")]
    public interface IDorviRixResultPriceInfo : IDorviRixInputPriceConfiguration
    {
        /// <summary>
        /// Gets the price of rotary heat exchanger.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        double Price { get; }

        /// <summary>
        /// Gets the base price of rotary heat exchanger.
        /// </summary>
        /// <value>
        /// The base price.
        /// </value>
        double BasePrice { get; }

        /// <summary>
        /// Gets a value indicating whether the rotary object has a price.
        /// </summary>
        /// <value>
        ///   <c>true</c> if rotary heat has price; otherwise, <c>false</c>.
        /// </value>
        bool IsPrice { get; }


        /// <summary>
        /// Redeclared so that ToString is callable through this COM dispatch interface. Object
        /// members are not otherwise exposed on it.
        /// </summary>
        string ToString();

    }
}
