/*
 * COM-visible contract for a value tagged with a measure string and a quantity type, with rounding
 * and text forms.
 */
using System;
using System.Runtime.InteropServices;

using NORLELIN.Helper.Converter.Enums;

namespace NORLELIN.Abstracts.Entities
{
     [ComVisible(true)]
     [Guid("2AB99E22-205A-45A8-A758-B4432DE14CC6")]
     public interface IPhysicalQuantity
     {
        String Measure { get; set; }
        double Value { get; set; }
        PhysicalQuantityType Type { get; set; }

        double Round(int decimals);

        /// <summary>
        /// Redeclaring ToString and GetHashCode places them on the COM interface itself.
        /// </summary>
        string ToString();

        string ToString(int decimals);

        int GetHashCode();
    }
}
