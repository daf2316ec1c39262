using System;

namespace NORLELIN.Entities.Attributes
{
    /// <summary>
    /// The spacing between plates, in millimetres, of a PlatesDistance value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class PlatesDistanceItemAttribute : Attribute
    {
        internal PlatesDistanceItemAttribute(double distance)
        {
            Distance = distance;
        }

        internal double Distance { get; }
    }
}
