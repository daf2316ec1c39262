namespace SOLDELIN.Help.Extend
{
#region Using Directives

using System;
using System.Collections;
using System.Linq;
using System.Reflection;

#endregion

/// <summary>
/// A List extension class.
/// </summary>
internal class ListExtension
{
    #region Methods

    /// <summary>
    /// Converts to array.
    /// </summary>
    /// <typeparam name="T">Type of list.</typeparam>
    /// <param name="list">Input list.</param>
    /// <returns>T array.</returns>
    internal static T[] ConvertToArray<T>(IList list)
    {
        // Cast throws when an element is not of type T.
        return list.Cast<T>().ToArray();
    }

    /// <summary>
    /// Converts to array runtime.
    /// </summary>
    /// <param name="list">Input list.</param>
    /// <param name="elementType">Type of the element.</param>
    /// <returns>Object array.</returns>
    internal static object[] ConvertToArrayRuntime(object list, Type elementType)
    {
        // Looks up the generic ConvertToArray by its IList parameter so the element type can be
        // chosen at run time.
        var methodInfo = typeof(ListExtension).GetMethod("ConvertToArray", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IList) }, null);
        var genericArguments = new[] { elementType };
        var genericMethod = methodInfo.MakeGenericMethod(genericArguments);
        var genericResult = genericMethod.Invoke(null, new[] { list });
        // The cast to object[] succeeds for reference element types through array covariance, but
        // throws for value types such as int.
        return (object[])genericResult;
    }

#endregion
}
}
