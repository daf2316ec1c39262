using System.Runtime.InteropServices;

namespace SOLDELIN.Entities.Public
{
	/// <summary>
	/// Not exposed to COM because COM cannot expose open generic types.
	/// </summary>
	[ComVisible(false)]
	public class DorviRixComponentValue<T>
	{
		private T _mValue;

		//---------------------------------------------------------------//
		// CONSTRUCTOR
		//---------------------------------------------------------------//

		public DorviRixComponentValue()
		{
		}

		//---------------------------------------------------------------//
		// PROPERTIES
		//---------------------------------------------------------------//

		/// <summary>
		/// The component's value accessor
		/// </summary>
		public T Value
		{
			get { return _mValue; }
			set { _mValue = value; }
		}

		/// <summary>
		/// Flag indicating whether a particular element contains a value
		/// </summary>
		public bool IsValue
		{
			get { return (this.Value != null); }
		}
	}
}
