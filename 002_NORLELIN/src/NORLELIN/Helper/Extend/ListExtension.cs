/*
 * Converts a non-generic IList into a typed array, with the element type known either at compile
 * time or only at run time through reflection.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace NORLELIN.Helper.Extend {
	internal class ListExtension {
		internal static T[] ConvertToArray<T>(IList list) {
			return list.Cast<T>().ToArray();
		}

		internal static Object[] ConvertToArrayRuntime(IList list, Type elementType) {
			MethodInfo method = typeof (ListExtension).GetMethod ( "ConvertToArray", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, new[] { typeof ( IList ) }, null );
			MethodInfo generic = method.MakeGenericMethod(elementType);
			// The generic method is static and is invoked with a null target; the resulting T[]
			// casts to Object[] only for reference element types.
			return (Object[]) generic.Invoke(null, new object[] { list });
		}
	}
}
