/*
 * Records one Type given when applied and returns it unchanged from TargetType().
 */
using System;
namespace TypeMarkers
{
    internal class TargetTypeAttribute : Attribute
    {
        private readonly Type type;
        public TargetTypeAttribute(Type type)
        {
            this.type = type;
        }
        public Type TargetType()
        {
            return type;
        }
    }
}
