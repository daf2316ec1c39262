/*
 * Capitalises the first character of a string and lowercases the rest.
 */
using System;
using System.Text;

namespace System
{
    /// <summary>
    /// A 拡張メソッド を定義するためのクラスです。
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// str の先頭の文字を大文字に、それ以外の文字を小文字にした文字列を返します。
        /// </summary>
        /// <returns>変換後の文字列。str が null または空の場合は空文字列。</returns>
        public static string FirstToUppercase(this string str)
        {
            if (str == null || str == string.Empty)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // Lowercasing everything first turns "hELLO wORLD" into "Hello world"; both case
            // changes use the current culture.
            str = str.ToLower();
            string firstLetter = str.Substring(0, 1);
            // For a one-character string the rest is empty, so "a" becomes "A".
            string rest = str.Substring(1);
            sb.Append(firstLetter.ToUpper()).Append(rest);
            return sb.ToString();
        }
    }
}
