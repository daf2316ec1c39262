/*
 * Declares a delegate mapping one double value to another for conversion, and a handler type for
 * relation-change events.
 */
using System;
using System.Xml.Serialization;

using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities;
using NORLELIN.Helper.Converter.Enums;

namespace NORLELIN.Helper.Converter
{
    public delegate double ConvertPhysicalQuantity(double value);

    public delegate void PhysicalQuantitiesRelationsChangedEventHandler(object sender, PhysicalQuantityEventArgs e); 

}
