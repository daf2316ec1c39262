/*
 * Holds read-write bypass data for one exchanger model: its name, width, price and weight.
 */
using System;

interface IBypassData
{
    String ExchangerModel
    {
        get;
        set;
    }

    double BypassWidth
    {
        get;
        set;
    }

    double BypassPrice
    {
        get;
        set;
    }

    double BypassWeight
    {
        get;
        set;
    }
}
