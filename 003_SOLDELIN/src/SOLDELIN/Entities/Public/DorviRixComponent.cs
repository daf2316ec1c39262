using System.Runtime.InteropServices;
namespace SOLDELIN.Entities.Public
{	[ComVisible(false)]
	public class DorviRixComponent<T> : object
	{
		/// <summary>
		/// Available and DefaultValue are stored independently. Nothing checks that the default is
		/// one of the available values, so setters must keep them consistent.
		/// </summary>
		private T available;

		private T defaultValue;

		/// <summary>
		/// Gets or sets the available.
		/// </summary>
		/// <value>
		/// The available.
		/// </value>
		public T Available
		{
			get
			{
				return available;
			}
			set
			{
				available = value;
			}
		}
		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		/// <value>
		/// The default value.
		/// </value>
		public T DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="T:SOLDELIN.Entities.Public.DorviRixComponent`1" /> class.
		/// </summary>
		public DorviRixComponent() : base()
		{
		}
	}
}
