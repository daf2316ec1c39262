/*
 * Reflection helpers for any object: reading a property's DisplayName under a chosen culture,
 * walking dotted property paths, checking public properties for null, and copying matching
 * properties onto another object. The GetDisplayName overloads lead into the CultureInfo version.
 * That version swaps the thread cultures for the lookup and restores them in a finally block.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using FENLANIX.Component.Base;
using FENLANIX.Component.PhysicalQuantities;

namespace SOLDELIN
{
    public static class ObjectExtension
    {
        public static string GetDisplayName(this object obj, string propertyName, CultureInfo cultureInfo)
        {
            CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo previousUICulture = Thread.CurrentThread.CurrentUICulture;
            // The cultures are switched only for a non-null culture that differs from the current
            // UI culture. DisplayName is virtual, so a derived attribute can return text that
            // depends on the culture.
            if (cultureInfo != null && !cultureInfo.Equals(Thread.CurrentThread.CurrentUICulture))
            {
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }

            try
            {
                PropertyInfo property = obj.GetType().GetProperty(propertyName);

                if (property == null)
                    return null;

                // With inherit set to false, attributes on a base declaration of an overridden
                // property are ignored. The first DisplayNameAttribute found, including
                // subclasses, is returned.
                object[] attrs = property.GetCustomAttributes(false);

                for (int i = 0; i < attrs.Length; i++)
                {
                    DisplayNameAttribute dnAttr = attrs[i] as DisplayNameAttribute;

                    if (dnAttr != null)
                        return dnAttr.DisplayName;
                }

                return null;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so the caller's
                // cultures come back unchanged.
                Thread.CurrentThread.CurrentCulture = previousCulture;
                Thread.CurrentThread.CurrentUICulture = previousUICulture;
            }
        }

        public static bool AreAllPropertiesNotNull(this object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            // Value-type properties are never null, so only reference-type and nullable properties
            // can make this false. A type with no public instance properties gives true.
            return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).All(property => property.GetValue(obj, null) != null);
        }

        public static string GetDisplayName(this object obj, string propertyName)
        {
            return GetDisplayName(obj, propertyName, Thread.CurrentThread.CurrentUICulture);
        }

        public static string GetDisplayName(this object obj, string propertyName, string cultureName)
        {
            // An unknown culture name throws CultureNotFoundException from the CultureInfo
            // constructor.
            return GetDisplayName(obj, propertyName, new CultureInfo(cultureName));
        }

        public static string GetDisplayName<T>(this object obj, Expression<Func<T>> property)
        {
            // Only the member's name is used, and it is looked up on obj's type. A body that is
            // not a plain member access returns null.
            MemberExpression memberExpression = property.Body as MemberExpression;

            if (memberExpression != null)
                return GetDisplayName(obj, memberExpression.Member.Name);

            return null;
        }

        public static object GetPropertyValueByName(this object obj, string propertyName)
        {
            // A path such as "Address.City" is walked one segment at a time, each on the runtime
            // type of the current value. A null value or a missing property at any step returns
            // null.
            string[] propertyNames = propertyName.Split('.');

            for (int i = 0; i < propertyNames.Length; ++i)
            {
                string currentPropertyName = propertyNames[i];

                if (obj == null)
                    return null;

                PropertyInfo property = obj.GetType().GetProperty(currentPropertyName);

                if (property == null)
                    return null;

                obj = property.GetValue(obj, null);
            }

            return obj;
        }

        public static T GetPropertyValueByName<T>(this object obj, string propertyName)
        {
            var value = GetPropertyValueByName(obj, propertyName);

            if (value == null)
                return default(T);

            // The cast unboxes exactly, so a boxed int requested as long throws
            // InvalidCastException.
            return (T)value;
        }

        public static T Copy<T>(this object obj, T child)
        {
            PropertyInfo[] parentProperties = obj.GetType().GetProperties();
            PropertyInfo[] childProperties = child.GetType().GetProperties();

            foreach (PropertyInfo parentProperty in parentProperties)
            {
                foreach (PropertyInfo childProperty in childProperties)
                {
                    // Names and types must match exactly, so an int is not copied into an int?.
                    // The break stops after the first matching child property.
                    if (childProperty.CanWrite && parentProperty.Name.Equals(childProperty.Name) && parentProperty.PropertyType.Equals(childProperty.PropertyType))
                    {
                        childProperty.SetValue(child, parentProperty.GetValue(obj, null), null);
                        break;
                    }
                }
            }

            return child;
        }
    }
}
