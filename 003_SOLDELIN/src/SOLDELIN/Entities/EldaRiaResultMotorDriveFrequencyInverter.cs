/*
 * A frequency inverter kind of electrical component; its Clone hides the base method but calls it,
 * so copies keep this runtime type and get separate specifications.
 */
using System;
using System.Runtime.InteropServices;
using SOLDELIN.Abstracts;

// ReSharper disable once CheckNamespace
namespace SOLDELIN.Entities
{
    [ComVisible(true)]
    [Guid("EC4490D1-F4F2-461A-BF54-53BFCC719936")]
    [ComDefaultInterface(typeof(IEldaRiaElectricalComponent))]
    public class EldaRiaResultMotorDriveFrequencyInverter : EldaRiaElectricalComponent,
        IEldaRiaElectricalComponent
    {
        public new object Clone() => base.Clone();
    }
}
