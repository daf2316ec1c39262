using System.Runtime.CompilerServices;

namespace System {
    public static class EnumExtension {
        /// <summary>Gets an attribute on an enum field value</summary>
        /// <typeparam name="T">The type of the attribute you want to retrieve</typeparam>
        /// <param name="value">The enum value</param>
        /// <returns>The attribute of type T that exists on the enum value</returns>
        /// <example>string desc = myEnumVariable.GetAttribute<DescriptionAttribute>().Description;</example>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetAttribute<T>(this Enum value) where T : Attribute {
            var type = value.GetType();
            var memInfo = type.GetMember(value.ToString());
            // A value that matches no declared member, such as a combined flags value or an
            // undefined number, yields null.
            if (memInfo.Length == 0) return null;
            // Only the first attribute of type T is returned; inherited attributes are not
            // searched.
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }
    }
}
