/*
 * Generic pair of minimum and maximum values with plain setters; nothing checks that MinValue is
 * not above MaxValue. The generic type is hidden from COM, so closed subclasses expose it with
 * concrete types.
 */
using System.Runtime.InteropServices;

namespace SOLDELIN.Entities.Public
{
	[ComVisible(false), ClassInterface(ClassInterfaceType.None)]
	public class EldaRiaComponentRange<T>
	{
		private T _mMinValue;
		private T _mMaxValue;

		public EldaRiaComponentRange()
		{ }

		//---------------------------------------------------------------//
		// PROPERTIES
		//---------------------------------------------------------------//

		/// <summary>
		/// The component's minimum value
		/// </summary>
		public T MinValue
		{
			get { return _mMinValue; }
			set { _mMinValue = value; }
		}

		/// <summary>
		/// The component's maximum value
		/// </summary>
		public T MaxValue
		{
			get { return _mMaxValue; }
			set { _mMaxValue = value; }
		}
	}
}
