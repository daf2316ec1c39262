/*
 * Holds one physical quantity: a name, a description, a ConvertPhysicalQuantity instance, a
 * PhysicalQuantityType and a default flag. The constructor is the only place these values are set,
 * through private setters. The getters then return them unchanged, so an item cannot be modified
 * from outside after construction.
 */
using System;

using NORLELIN.Helper.Converter;
using NORLELIN.Helper.Converter.Enums;

namespace PhysicalQuantityModels {
	internal class PhysicalQuantityItem {
		private string name;
		private string description;
		private ConvertPhysicalQuantity converter;
		private PhysicalQuantityType type;
		private bool isDefault;

		private void SetName(string value) {
			this.name = value;
		}

		public string GetName() {
			return this.name;
		}

		private void SetDescription(string value) {
			this.description = value;
		}

		public string GetDescription() {
			return this.description;
		}

		private void SetConverter(ConvertPhysicalQuantity value) {
			this.converter = value;
		}

		public ConvertPhysicalQuantity GetConverter() {
			return this.converter;
		}

		public PhysicalQuantityType Type {
			get { return this.type; }
			private set { this.type = value; }
		}

		private void SetIsDefault(bool value) {
			this.isDefault = value;
		}

		public bool GetIsDefault() {
			return this.isDefault;
		}

		/// <summary>
		/// isDefault is false unless given; no argument is validated, so a null name, description
		/// or converter is stored as passed.
		/// </summary>
		internal PhysicalQuantityItem(string name, string description, ConvertPhysicalQuantity converter, PhysicalQuantityType type, bool isDefault = false ) {
			this.SetName(name);
			this.SetDescription(description);
			this.SetConverter(converter);
			this.Type = type;
			this.SetIsDefault(isDefault);
		}
	}
}
