/*
 * Capitalizes a string by lowercasing all of it and then uppercasing only the first character, so
 * "hELLO" becomes "Hello". Null or empty input returns an empty string.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace System {
    public static class StringExtension {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FirstToUppercase(this string str) {
            if (string.IsNullOrEmpty(str)) return string.Empty;

            var strBuilder = new StringBuilder();
            str = str.ToLower();
            var s1 = str.Substring(0, 1);
            var sx = str.Substring(1);
            strBuilder.Append(s1.ToUpper()).Append(sx);
            return strBuilder.ToString();
        }
    }
}
