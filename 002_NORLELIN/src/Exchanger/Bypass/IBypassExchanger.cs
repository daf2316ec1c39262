/*
 * Declares an internal contract for an exchanger's model plus bypass width, price and weight.
 */
namespace Exchanger.Bypass
{
    interface IBypassExchanger
    {
        string ExchangerModel { get; set; }
        double BypassWidth { get; set; }
        double BypassPrice { get; set; }
        double BypassWeight { get; set; }
    }
}
