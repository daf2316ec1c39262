/*
 * Reflection helpers that work on an object's runtime type: they look up a display name from
 * DisplayNameAttribute, check that every public instance property is non-null, read values along a
 * dotted property path, and copy properties whose name and type match. GetDisplayName,
 * GetDisplayNameForCulture and GetDisplayNameFromExpression all pass their work to
 * FormatDisplayName, which may switch the calling thread's culture for the lookup and restores it
 * afterwards. GetNestedValueAs builds on GetNestedValue. No state is kept between calls.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

namespace MappingHelpers
{
    /// <summary>
    /// DisplayName extension.
    /// </summary>
    internal static class PropertyExtensions
    {

        /// <summary>
        /// 指定したプロパティの表示名を取得
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="name">property name</param>
        /// <param name="cultureInfo">culture info</param>
        public static string FormatDisplayName(this object obj, object name, object cultureInfo)
        {
            // This changes the calling thread's culture and UI culture for the lookup and restores
            // them before returning.
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo previousUICulture = Thread.CurrentThread.CurrentUICulture;
            // If cultureInfo is null or equals the current culture, both thread cultures stay as
            // they are; otherwise the argument must be a CultureInfo, or the cast throws before
            // anything changes.
            if (cultureInfo != null)
            {
                if (!cultureInfo.Equals(Thread.CurrentThread.CurrentCulture))
                {
                    Thread.CurrentThread.CurrentCulture = (CultureInfo)cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = (CultureInfo)cultureInfo;
                }
            }

            try
            {
                // The name is cast to string and matched against the public properties of the
                // runtime type; an unknown name gives null.
                PropertyInfo property = obj.GetType().GetProperty((string)name);
                if (property == null)
                {
                    return null;
                }

                // The first attribute that is a DisplayNameAttribute, or derives from one, is
                // used; inherited attributes are not searched, and a property without one gives
                // null.
                object[] attributes = property.GetCustomAttributes(false);
                for (int i = 0; i < attributes.Length; i++)
                {
                    DisplayNameAttribute display = attributes[i] as DisplayNameAttribute;
                    if (display != null)
                    {
                        return display.DisplayName;
                    }
                }
                return null;
            }
            finally
            {
                // This runs on every exit path, including an exception, so the thread does not
                // keep the temporary culture.
                Thread.CurrentThread.CurrentCulture = previousCulture;
                Thread.CurrentThread.CurrentUICulture = previousUICulture;
            }
        }

        /// <summary>
        /// すべての公開プロパティに値が設定されているかどうかを判定する。
        /// </summary>
        /// <param name="obj">obj</param>
        public static bool HasAllPropertyValues(this object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            // Value-type properties are never null, so an int holding 0 counts as set; an object
            // with no public instance properties returns true, because All on an empty sequence is
            // true.
            return obj
                .GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .All(property => property.GetValue(obj, null) != null);
        }

        /// <summary>
        /// 現在のカルチャーでプロパティの表示名を取得します。
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="name">property name</param>
        public static string GetDisplayName(this object obj, object name)
        {
            // Passing the current culture makes the equality check in FormatDisplayName skip the
            // culture switch.
            return FormatDisplayName(obj, name, Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// 指定したカルチャーでプロパティの表示名を取得します。
        /// </summary>
        /// <param name="obj">obj</param>
        /// <param name="name">property name</param>
        /// <param name="cultureName">culture name</param>
        public static string GetDisplayNameForCulture(this object obj, object name, object cultureName)
        {
            // An unknown culture name throws from the CultureInfo constructor before any thread
            // culture is changed.
            return FormatDisplayName(obj, name, new CultureInfo((string)cultureName));
        }

        /// <summary>
        /// デフォルトカルチャーでプロパティ名を取得します。
        /// </summary>
        /// <typeparam name="T">プロパティが含まれているクラスタイプ </typeparam>
        /// <param name="obj">obj</param>
        /// <param name="property">取得したいプロパティを表すラムダ式</param>
        public static string GetDisplayNameFromExpression<T>(this object obj, Expression<Func<T>> property)
        {
            // Only the member name is taken from the lambda: for () => order.Total the lookup is
            // GetDisplayName(obj, "Total") against obj's type, whatever object the lambda refers
            // to. A body that is not a member access, such as a method call, returns null.
            MemberExpression member = property.Body as MemberExpression;
            if (member != null)
            {
                return GetDisplayName(obj, member.Member.Name);
            }

            return null;
        }

        /// <summary>
        /// ネストした型情報を取得する。
        /// </summary>
        /// <param name="obj">値を取得したいインスタンス</param>
        /// <param name="path">型情報</param>
        /// <returns>条件に一致した値を含むインスタンス</returns>
        public static object GetNestedValue(this object obj, object path)
        {
            // Example: "Customer.Address.City" reads Customer, then Address on that value, then
            // City; each step uses the runtime type of the current value.
            string[] terms = ((string)path).Split('.');

            for (int i = 0; i < terms.Length; i++)
            {
                string term = terms[i];

                // A null anywhere along the path, including a null starting object, ends the walk
                // with null instead of throwing.
                if (obj is null)
                {
                    return null;
                }

                PropertyInfo p = obj.GetType().GetProperty(term);

                if (p == null)
                {
                    return null;
                }

                obj = p.GetValue(obj, null);
            }

            return obj;
        }

        /// <summary>
        /// ネストした型情報を取得する。
        /// </summary>
        /// <param name="obj">上位の型である<typeparamref name="T"/>を取得したいインスタンス</param>
        /// <param name="path">型情報</param>
        /// <returns>条件に一致した値を含むインスタンス</returns>
        public static T GetNestedValueAs<T>(this object obj, object path)
        {
            object value = GetNestedValue(obj, path);

            if (value is null)
            {
                // A missing path and a value that is really null both give default(T), for example
                // 0 for int.
                return default(T);
            }

            // A boxed value must match T exactly: a boxed int read as long throws
            // InvalidCastException.
            return (T)value;
        }

        /// <summary>
        /// 同じ型のプロパティの値をコピーする。
        /// </summary>
        /// <param name="obj">コピー元インスタンス</param>
        /// <param name="copyToThis">コピー先インスタンス</param>
        /// <returns>コピー先インスタンス</returns>
        public static T CopyMatchingProperties<T>(this object obj, T copyToThis)
        {
            PropertyInfo[] copyFromThisProperties = obj.GetType().GetProperties();
            PropertyInfo[] copyToThisProperties = copyToThis.GetType().GetProperties();
            foreach (PropertyInfo copyFromThisProperty in copyFromThisProperties)
            {
                foreach (PropertyInfo copyToThisProperty in copyToThisProperties)
                {
                    if (!copyToThisProperty.CanWrite) continue;
                    if (copyFromThisProperty.Name != copyToThisProperty.Name) continue;
                    // The types must be identical, so int and int? do not match. Values are
                    // assigned as they are, so after the copy both objects share the same
                    // reference-type property values.
                    if (copyFromThisProperty.PropertyType == copyToThisProperty.PropertyType)
                    {
                        copyToThisProperty.SetValue(
                            copyToThis,
                            copyFromThisProperty.GetValue(obj, null), null);
                        // Stops at the first matching target property, then moves on to the next
                        // source property.
                        break;
                    }
                }
            }
            return copyToThis;
        }
    }
}
