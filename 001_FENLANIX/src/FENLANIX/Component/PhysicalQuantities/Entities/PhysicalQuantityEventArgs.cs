/*
 * Event data for a change to physical quantity type relations, holding the arrays before and after
 * the change, fixed when the object is built.
 */
using System;

using FENLANIX.Component.PhysicalQuantities.Abstract;

namespace FENLANIX.Component.PhysicalQuantities.Entities {
	public class PhysicalQuantityEventArgs : EventArgs {
		private readonly IPhysicalQuantityTypeRelation[] oldValues;
		private readonly IPhysicalQuantityTypeRelation[] newValues;

		public IPhysicalQuantityTypeRelation[] OldValues {
			get { return this.oldValues; }
		}

		public IPhysicalQuantityTypeRelation[] NewValue {
			get { return this.newValues; }
		}


		/// <summary>
		/// Both arrays are kept and returned as passed, with no copy and no null check.
		/// </summary>
		public PhysicalQuantityEventArgs(IPhysicalQuantityTypeRelation[] oldValue, IPhysicalQuantityTypeRelation[] newValue) {
			this.oldValues = oldValue;
			this.newValues = newValue;
		}
	}
}
