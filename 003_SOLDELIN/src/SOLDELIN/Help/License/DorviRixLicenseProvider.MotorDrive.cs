/*
 * Turns license data into motor drive choices and wheel price lookups for the DorviRix license
 * provider. For a wheel and drive configuration, the wheel diameter, surface material code and
 * drive type prefix select a component row from the current license. That row is interpolated by
 * diameter when no row matches exactly, and is then used to find the drive entry. Available drive
 * types come from the same component rows, filtered by surface and bounded by their diameter
 * range. The remaining methods add purge sector and bearing prices to a report buffer's running
 * total and pick wheel price rows by diameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLDELIN.Abstracts;
using SOLDELIN.Abstracts.Test;
using SOLDELIN.Entities;
using SOLDELIN.Entities.Xml2;
using SOLDELIN.Enums;
using Reporting;

namespace SOLDELIN.Help.License
{
    internal partial class DorviRixLicenseProvider : IDorviRixLicenceProvider, IDorviRixLicenceProviderUnitTests
    {
        /// <summary>
        /// Copies the properties whose names match from the XML drive row into a new entity; a null
        /// row gives null rather than an empty entity.
        /// </summary>
        private EldaRiaMotorDrive ConvertXmlToEntityMotorDrive(XmlRotaryMotorDriveDataItem md)
        {
            if (md == null)
            {
                return null;
            }

            var returnValue = new EldaRiaMotorDrive();
            MappingHelpers.PropertyExtensions.CopyMatchingProperties(md, returnValue);

            return returnValue;
        }

        /// <summary>
        /// Resolves the drive entry through the interpolated component row, matching on the drive id
        /// only. Null when either input or the license is missing, or no component row fits.
        /// </summary>
        private XmlRotaryMotorDriveDataItem GetMotorDriveDataItem(IEldaRiaInputWheelConfiguration wheel, IEldaRiaInputMotorDriveConfiguration motor)
        {
            if (wheel == null || motor == null)
            {
                return null;
            }

            if (CurrentLicense == null)
            {
                return null;
            }

            // The material code is the surface type's product code prefix and the drive type is
            // the drive's prefix; these must match a component row's Materials and MotorDriveType
            // text.
            var wheelDiameter = GetWheelDiameter(wheel);
            var materialCode = (string)GetEnumProductCodePrefix(GetWheelSurfaceType(wheel));
            var motorDriveType = GetMotorDriveType(motor).GetProductCodePrefix();

            var motorDriveComponentDataItem = GetMotorDriveComponentDataItem(wheelDiameter, motorDriveType, materialCode);

            if (motorDriveComponentDataItem == null)
            {
                return null;
            }

            // Returns the first drive item accepted by a reader built from the component row, or
            // null when none is accepted.
            return ((XmlRotaryMotorDriveData)GetLicenseMotorDriveData(CurrentLicense)).DataItems.FirstOrDefault(new DriveItemIdReader { MotorDriveComponents = motorDriveComponentDataItem }.IsMatchingMotorDrive);
        }

        /// <summary>
        /// Picks the component row for a diameter. Rows of the given drive type whose materials
        /// include the code are sorted by diameter, and an exact diameter match is returned as
        /// stored. Otherwise a new row is built between the nearest smaller and larger rows, and a
        /// diameter above every row gives null. Example: rows at 500 and 700 with a wheel of 600
        /// give a row with diameter 600, price and weight interpolated between the two rows, and
        /// the id of the 700 row.
        /// </summary>
        private XmlRotaryMotorDriveComponentsDataItem GetMotorDriveComponentDataItem(double wheelDiameter, string motorDriveType, string materialCode)
        {
            if (wheelDiameter <= 0)
            {
                return null;
            }

            if (string.IsNullOrEmpty(motorDriveType) || string.IsNullOrEmpty(materialCode))
            {
                return null;
            }

            if (CurrentLicense == null)
            {
                return null;
            }

            var allValidMotorDriveComponentsDataItem =
                ((IEnumerable<XmlRotaryMotorDriveComponentsDataItem>)GetMotorDriveComponentItems(GetMotorDriveComponents(CurrentLicense)))
                    .Where(mdi => mdi.MotorDriveType == motorDriveType && mdi.Materials.Contains(materialCode))
                    .OrderBy(mdi => GetComponentWheelDiameter(mdi))
                    .ToArray();

            if (!allValidMotorDriveComponentsDataItem.Any())
            {
                return null;
            }

            // Exact means within double.Epsilon, so in practice only an identical diameter; such a
            // row is returned itself, not a new one.
            var exactDataItem =
                allValidMotorDriveComponentsDataItem.FirstOrDefault(mvdi => Math.Abs(GetComponentWheelDiameter(mvdi) - wheelDiameter) <= double.Epsilon);

            if (exactDataItem != null) { return exactDataItem; }

            var largerDataItem =
                allValidMotorDriveComponentsDataItem.FirstOrDefault(mvdi => GetComponentWheelDiameter(mvdi) >= wheelDiameter);

            // No row at or above the diameter means the wheel is larger than every fitting row.
            if (largerDataItem == null)
            {
                return null;
            }

            // When the wheel is below the smallest row there is no smaller row, so both ends of
            // the interpolation fall back to the same larger row.
            var smallerDataItem =
                allValidMotorDriveComponentsDataItem.LastOrDefault(mvdi => GetComponentWheelDiameter(mvdi) < wheelDiameter) ?? largerDataItem;

            var price = GetInterpolatedValue(GetComponentWheelDiameter(smallerDataItem), GetComponentWheelDiameter(largerDataItem), smallerDataItem.Price, GetMotorDriveComponentsItemPrice(largerDataItem), wheelDiameter);
            var weight = GetInterpolatedValue(GetComponentWheelDiameter(smallerDataItem), GetComponentWheelDiameter(largerDataItem), GetMotorDriveComponentsItemWeight(smallerDataItem), largerDataItem.Weight, wheelDiameter);

            // The built row takes its type and materials from the smaller row and its id from the
            // larger row; its diameter is the requested one.
            var returnValue = new XmlRotaryMotorDriveComponentsDataItem { MotorDriveType = smallerDataItem.MotorDriveType };
            SetMotorDriveId(returnValue, largerDataItem.MotorDriveId);
            SetMaterials(returnValue, smallerDataItem.Materials);
            SetComponentWheelDiameter(returnValue, wheelDiameter);
            SetComponentPrice(returnValue, price);
            returnValue.Weight = weight;

            return returnValue;
        }

        /// <summary>
        /// Lists the drive types offered for a diameter and surface. A non-zero diameter outside
        /// the span from the smallest to the largest row diameter gives null. A zero diameter skips
        /// that check, and no fitting rows give an empty array.
        /// </summary>
        internal DorviRixMotorDriveType[] GetAvailableMotorDriveTypes(double wheelDiameter, DorviRixWheelSurfaceType wheelSurfaceType)
        {
            var availableMotorDriveTypes =
                (XmlRotaryMotorDriveComponentsDataItem[])GetMotorDriveComponentItems(GetMotorDriveComponents(CurrentLicense));

            // Without a surface type (NONE) every row is kept; other surfaces keep only rows whose
            // materials hold the surface's code prefix.
            if (wheelSurfaceType != DorviRixWheelSurfaceType.NONE)
            {
                availableMotorDriveTypes =
                    availableMotorDriveTypes.Where(i => i.Materials.Contains(wheelSurfaceType.GetProductCodePrefix())).ToArray();
            }

            // Example: rows spanning 400 to 900 and a diameter of 1000 give null, while a diameter
            // of 0 lists every type the surface allows.
            if (Math.Abs(wheelDiameter - 0) > double.Epsilon && availableMotorDriveTypes.Any())
            {
                if (wheelDiameter < availableMotorDriveTypes.Min(i => GetComponentWheelDiameter(i)))
                {
                    return null;
                }

                if (wheelDiameter > availableMotorDriveTypes.Max(i => GetComponentWheelDiameter(i)))
                {
                    return null;
                }
            }

            // Each distinct drive type text is mapped to the first enum value whose product code
            // prefix equals it; texts with no such value are dropped.
            return availableMotorDriveTypes.Select(i => i.MotorDriveType).Distinct().ToArray().Select(s => Enum.GetValues(typeof(DorviRixMotorDriveType)).Cast<DorviRixMotorDriveType>().Select(t => (DorviRixMotorDriveType?)t).FirstOrDefault(t => t.Value.GetProductCodePrefix() == s)).Where(i => i != null).Select(i => (DorviRixMotorDriveType)i).ToArray();
        }

        /// <summary>
        /// Adds at most one purge sector price to the buffer's total, and only when the input has a
        /// casing. A standard purge sector is priced only when it is not the larger kind. Otherwise
        /// a larger purge takes the large price, and with neither flag nothing is added.
        /// </summary>
        private void AddPurgeSector(IDorviRixMResultData r, XmlRotaryWheelPriceDataItem wheelPriceItem, ReportBuffer wheelComponentDataItem)
        {
            if (!GetIsCasing(GetInputConfiguration(r)))
            {
                return;
            }

            var casing = r.InputConfiguration.Casing;

            if (casing.IsPurgeSector && !IsLargerPurge(((IEldaRiaInputConfiguration)GetInputConfiguration(r)).Casing))
            {
                SetTotalPrice(wheelComponentDataItem, GetTotalPrice(wheelComponentDataItem) + GetPurgeSectorStandardPrice(wheelPriceItem));
            }
            else if (casing.WithLargerPurge)
            {
                SetTotalPrice(wheelComponentDataItem, GetTotalPrice(wheelComponentDataItem) + GetPurgeSectorLargePrice(wheelPriceItem));
            }
        }

        /// <summary>
        /// Adds the bearing price to the buffer's running price, reading the wheel and casing type
        /// from the result configuration rather than the input one.
        /// </summary>
        private void AddBearing(IDorviRixMResultData r, XmlRotaryWheelPriceDataItem wheelPriceItem, ReportBuffer wheelComponentDataItem)
        {
            var wheel = r.ResultConfiguration.Wheel;
            var bearingType = r.ResultConfiguration.Casing.CasingType;

            // Galvanized casings and wheels without casing take the bearing price that fits the
            // wheel's bearing material; a stainless casing always takes the stainless price. Any
            // other casing type throws.
            switch (bearingType)
            {
                case DorviRixCasingType.GalvanizedSteel:
                case DorviRixCasingType.WithoutCasing:
                    SetTotalPrice(wheelComponentDataItem, wheelComponentDataItem.GetPrice() + (wheel.IsStainlessSteelBearing ? GetBearingStainlessSteelPrice(wheelPriceItem) : GetBearingGalvanizedSteelPrice(wheelPriceItem)));
                    return;
                case DorviRixCasingType.StainlessSteel:
                    wheelComponentDataItem.SetPrice(GetTotalPrice(wheelComponentDataItem) + GetBearingStainlessSteelPrice(wheelPriceItem));
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Walks the wheel price rows in stored order to the first whose diameter is at least the
        /// input. That row is given out as the secondary item and the row before it is returned; if
        /// it is the first row, both are the same row. Example: rows 500, 600, 700 with input 650
        /// return 600 with 700 given out, and input 600 returns 500 with 600 given out. If no such
        /// row exists, it returns null and the secondary item is null.
        /// </summary>
        private XmlRotaryWheelPriceDataItem GetWheelDtoRange(double inputDiameter, out XmlRotaryWheelPriceDataItem secondaryWheelPriceDtoItem)
        {
            var wheelDataItems = (XmlRotaryWheelPriceDataItem[])GetWheelPriceItems(CurrentLicense.WheelData);

            secondaryWheelPriceDtoItem = null;

            int i;

            for (i = 0; i < wheelDataItems.Length; i++)
            {
                var dtoItem = wheelDataItems[i];
                if (dtoItem.WheelDiameter < inputDiameter) continue;
                secondaryWheelPriceDtoItem = dtoItem;

                if (i - 1 < 0)
                {
                    return dtoItem;
                }

                return wheelDataItems[i - 1];
            }

            return null;
        }

        /// <summary>
        /// Reads one price column chosen by name: the property name is built from the surface,
        /// width and wave height types and looked up by reflection on the base row type.
        /// </summary>
        private double GetWheelDataItemValue(XmlRotaryWheelBaseDataItem pdi, IEldaRiaInputWheelConfiguration i)
        {
            var objectName = GetWheelPropertyName(i.WheelSurfaceType, GetWheelWidthType(i), GetWheelWaveHeightType(i));
            var properyNameInfo = typeof(XmlRotaryWheelBaseDataItem).GetProperty(objectName);

            // An unknown column name gives 0 instead of an error.
            if (properyNameInfo == null)
            {
                return 0;
            }

            // The property value is unboxed to double, so the chosen property must hold a double.
            return (double)properyNameInfo.GetValue(pdi, null);
        }
    }
}
