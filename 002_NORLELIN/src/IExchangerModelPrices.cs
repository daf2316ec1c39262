/*
 * Groups per-model price and weight data for an exchanger as read-write properties. Each finish
 * (plain aluminium, gold epoxy, coated gold epoxy) has a standard price and a 3 mm price, and
 * weight likewise has a 3 mm variant. Antibacterial treatment, the plastic strip handle and inner
 * sealing are priced separately.
 */
using System;

interface IExchangerModelPrices
{
    String ModelName
    {
        get;
        set;
    }

    double Width
    {
        get;
        set;
    }

    double PlainAluminiumPrice
    {
        get;
        set;
    }

    double PlainAluminium3MmPrice
    {
        get;
        set;
    }

    double GoldEpoxyPrice
    {
        get;
        set;
    }

    double GoldEpoxy3MmPrice
    {
        get;
        set;
    }

    double CoatedGoldEpoxyPrice
    {
        get;
        set;
    }

    double CoatedGoldEpoxy3MmPrice
    {
        get;
        set;
    }

    double Weight
    {
        get;
        set;
    }

    double Weight3mm
    {
        get;
        set;
    }

    double AntibacterialPrice
    {
        get;
        set;
    }
    double PlasticStripHandlePrice
    {
        get;
        set;
    }
    double InnerSealingPrice
    {
        get;
        set;
    }
}
