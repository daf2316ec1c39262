/*
 * Defines small predicate objects, nested in the provider, that each decide whether a wheel price
 * item or a motor-drive entry should be kept. A caller fills an instance's public field first and
 * then calls its instance method, whose signature fits a Func delegate that takes the item and
 * returns bool. Every diameter class keeps an item whose WheelDiameter is greater than or equal to
 * its threshold. The first class reads that threshold from a wheel configuration object, and the
 * rest read it from a plain double. DriveItemIdReader instead matches motor-drive entries by id.
 */
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Entities;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        /// <summary>
        /// Unlike the classes that follow, the limit is not copied into this object: it is read
        /// from WheelConfiguration on each call, so a change to that configuration after setup is
        /// seen by later calls.
        /// </summary>
        private sealed class ConfiguredWheelDiameterFilter
        {
            /// <summary>
            /// Must be assigned before IsAtLeastThreshold runs; left null, the call throws
            /// NullReferenceException.
            /// </summary>
            public IEldaRiaInputWheelConfiguration WheelConfiguration;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                // The comparison is inclusive: with a configured diameter of 500, an item of 500
                // is kept and one of 499.9 is dropped.
                return wpdi.WheelDiameter >= WheelConfiguration.WheelDiameter;
            }
        }

        /// <summary>
        /// Holds its own copy of the limit, so the result depends only on the value last stored in
        /// ThresholdDiameter.
        /// </summary>
        private sealed class PurgeSectorFilter
        {
            /// <summary>
            /// Left unset it stays 0.0, so every item with a diameter of zero or more passes.
            /// </summary>
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                // A NaN ThresholdDiameter makes the >= test false, so every item is then rejected.
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class GalvanizedSteelBearingFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class BaseWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class WheelAvailabilityFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        /// <summary>
        /// Each class is a separate type with its own field, so several thresholds can be held at
        /// once without sharing a value.
        /// </summary>
        private sealed class ReferenceWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class LimitWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class StandardWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class NominalWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        /// <summary>
        /// Same inclusive rule as the classes above: a threshold of 300 keeps an item of 300 and
        /// rejects one of 299.
        /// </summary>
        private sealed class TargetWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class AcceptedWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class PermittedWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class ApprovedWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class RequiredWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        /// <summary>
        /// Compares wheel diameter against ThresholdDiameter only; no material field of the item is
        /// read.
        /// </summary>
        private sealed class CondensationMaterialFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class GoldEpoxyMaterialFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class ExpectedWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class DefaultWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class CustomWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        /// <summary>
        /// Like the material classes, this one checks only the wheel diameter against
        /// ThresholdDiameter.
        /// </summary>
        private sealed class StainlessSteelBearingFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class RemoteWheelDiameterFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class CasingWheelFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed class PurgeSectorWheelFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        /// <summary>
        /// Also decides purely on diameter; an item exactly at ThresholdDiameter passes.
        /// </summary>
        private sealed class CasingInstallationPositionFilter
        {
            public double ThresholdDiameter;

            internal bool IsAtLeastThreshold(XmlRotaryWheelPriceDataItem wpdi)
            {
                return wpdi.WheelDiameter >= ThresholdDiameter;
            }
        }

        private sealed partial class DriveItemIdReader
        {
            /// <summary>
            /// Supplies the MotorDriveId to match; it must be set before IsMatchingMotorDrive, or
            /// the call throws NullReferenceException.
            /// </summary>
            public XmlRotaryMotorDriveComponentsDataItem MotorDriveComponents;

            /// <summary>
            /// Because the comparison is ordinal it is also case-sensitive, so "dm-7" does not
            /// match "DM-7"; two null ids count as equal, while a null on only one side does not
            /// match, and a null el throws.
            /// </summary>
            internal bool IsMatchingMotorDrive(XmlRotaryMotorDriveDataItem el)
            {
                // The entry's id (DM-ID) must equal the chosen set's MotorDriveId exactly, compared
                // ordinally.
                return string.Equals(el.Id, MotorDriveComponents.MotorDriveId, System.StringComparison.Ordinal);
            }
        }
    }
}
