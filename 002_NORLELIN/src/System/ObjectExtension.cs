/*
 * Reads the DisplayNameAttribute text of a named public property on an object through reflection.
 * The three other overloads all lead to the CultureInfo version. One passes the thread's current
 * culture, one builds a CultureInfo from a culture name, and the generic one takes the property
 * name from a lambda such as () => order.Price.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace System {
    public static class ObjectExtension {
        /// <summary>
        /// 获取属性显示名
        /// </summary>
        /// <param name="obj">当前对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="cultureInfo">区域信息</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName(this object obj, string propertyName, Globalization.CultureInfo cultureInfo) {
            // A non-null culture that differs from the thread's culture becomes both
            // CurrentCulture and CurrentUICulture. It is not restored afterwards, so the change
            // outlasts this call.
            if (cultureInfo != null
                && cultureInfo.Equals(Thread.CurrentThread.CurrentCulture) == false) {
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }

            var type = obj.GetType();
            // GetProperty matches the exact, case-sensitive name among public properties, and no
            // match returns null.
            var property = type.GetProperty(propertyName);
            if (property == null)
                return null;

            // The first DisplayNameAttribute found wins. Because inherit is false, attributes
            // declared on overridden base properties are not searched.
            foreach (var attr in property.GetCustomAttributes(false)) {
                if (attr is DisplayNameAttribute) {
                    var disattr = attr as DisplayNameAttribute;
                    return disattr.DisplayName;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取属性显示名
        /// </summary>
        /// <param name="obj">当前对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName(this object obj, string propertyName) {
            // The thread's own culture equals itself, so the culture check in the main overload
            // changes nothing here.
            return GetDisplayName(obj, propertyName, Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// 获取属性显示名
        /// </summary>
        /// <param name="obj">当前对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <param name="cultureName">区域名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName(this object obj, string propertyName, string cultureName) {
            // An unknown culture name makes the CultureInfo constructor throw
            // CultureNotFoundException before any lookup.
            return GetDisplayName(obj, propertyName, new Globalization.CultureInfo(cultureName));
        }

        /// <summary>
        /// 获取属性显示名
        /// </summary>
        /// <typeparam name="T">属性类型</typeparam>
        /// <param name="obj">当前对象</param>
        /// <param name="property">属性名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName<T>(this object obj, Expression<Func<T>> property) {
            // Only a member-access body yields a name, and any other lambda body returns null. The
            // name is looked up on obj's type, not on the object the lambda refers to.
            if (property.Body is MemberExpression me)
            {
                return GetDisplayName(obj, me.Member.Name);
            }

            return null;
        }
    }
}
