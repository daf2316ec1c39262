using System.Runtime.InteropServices;

namespace SOLDELIN.Entities.Public
{
	/// <summary>
	/// Adds a default to the min/max pair. Like its base, it is generic and so not exposed to COM.
	/// </summary>
	[ComVisible(false), ClassInterface(ClassInterfaceType.None)]
	public class EldaRiaComponentRangeValue<T> : EldaRiaComponentRange<T>
	{
		private T _mDefaultValue;

		public EldaRiaComponentRangeValue()
		{ }

		//---------------------------------------------------------------//
		// PROPERTIES
		//---------------------------------------------------------------//

		/// <summary>
		/// The component's default value
		/// </summary>
		public T DefaultValue
		{
			get { return _mDefaultValue; }
			set { _mDefaultValue = value; }
		}

		/// <summary>
		/// Flag indicating whether a default value is set
		/// </summary>
		public bool IsDefaultValue
		{
			get { return (this.DefaultValue != null); }
		}
	}
}
