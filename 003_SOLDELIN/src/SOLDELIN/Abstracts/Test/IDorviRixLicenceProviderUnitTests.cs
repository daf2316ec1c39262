/*
 * Extends the license provider contract with probes for unit tests only: one price lookup for a
 * whole wheel configuration, price lookups keyed by wheel diameter, and availability checks keyed
 * by wheel diameter. ComVisible(false) keeps these probes out of the COM surface that the base
 * interface exposes, so COM clients see only the plain provider.
 */
using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts.Test
{
    [ComVisible(false)]
    public interface IDorviRixLicenceProviderUnitTests : IDorviRixLicenceProvider
    {
        /// <summary>
        /// Unlike every other probe here, this one takes the full wheel configuration rather than a
        /// diameter alone.
        /// </summary>
        double UtGetWheelPrice (IEldaRiaInputWheelConfiguration i);

        double UtGetPurgeSectorPrice(double wheelDiameter);

        double UtGetBearingGalvanizedSteelPrice(double wheelDiameter);

        double UtGetBearingStainlessSteelPrice(double wheelDiameter);

        /// <summary>
        /// Each availability probe returns one bool per diameter. The width, wave-height, material
        /// and bearing variants each test the single option named in the method.
        /// </summary>
        bool UtGetAvailabilityWheel(double wheelDiameter);

        bool UtGetAvailabilityWheelIsSectorized(double wheelDiameter);

        bool UtGetAvailabilityWheelWidth80mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWidth200mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWidth250mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWaveHeight14mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWaveHeight16mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWaveHeight17mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWaveHeight18mm(double wheelDiameter);

        bool UtGetAvailabilityWheelWaveHeight20mm(double wheelDiameter);

        bool UtGetAvailabilityWheelMaterialCondensation(double wheelDiameter);

        bool UtGetAvailabilityWheelMaterialGoldEpoxy(double wheelDiameter);

        bool UtGetAvailabilityWheelMaterialSorption(double wheelDiameter);

        bool UtGetAvailabilityWheelMaterialEnthalpy(double wheelDiameter);

        bool UtGetAvailabilityWheelMaterialHygienic(double wheelDiameter);

        bool UtGetAvailabilityBearingGalvanizedSteel(double wheelDiameter);

        bool UtGetAvailabilityBearingStainlessSteel(double wheelDiameter);

        bool UtGetAvailabilityCasing(double wheelDiameter);

        bool UtGetAvailabilityPurgeSector(double wheelDiameter);

        /// <summary>
        /// This is the only probe with a second argument. Since DorviRixArrangementType is a
        /// [Flags] enum, a combined slot value such as SlotA | SlotB can be passed.
        /// </summary>
        bool UtGetAvailability_CasingInstallationPosition(double wheelDiameter, Enums.DorviRixArrangementType at);



    }
}
