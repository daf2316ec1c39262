using System;

namespace NORLELIN.Helper.Converter {
	/// <summary>
	/// Carries the relation arrays before and after a change; both are held by reference, not
	/// copied.
	/// </summary>
	public class PhysicalQuantityEventArgs : EventArgs {
		private readonly PhysicalQuantityTypeRelation[] oldValues;
		private readonly PhysicalQuantityTypeRelation[] newValues;

		public PhysicalQuantityTypeRelation[] OldValues {
			get { return this.oldValues; }
		}

		public PhysicalQuantityTypeRelation[] NewValue {
			get { return this.newValues; }
		}


		/// <summary>
		/// Either argument may be null; the constructor does not check them.
		/// </summary>
		public PhysicalQuantityEventArgs(PhysicalQuantityTypeRelation[] oldValue, PhysicalQuantityTypeRelation[] newValue) {
			this.oldValues = oldValue;
			this.newValues = newValue;
		}
	}
}
