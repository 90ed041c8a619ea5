/*
 * Holds a filter entry with an identifier, a display name and an item count. Equality and hashing
 * use only Id and Name, so two entries with different counts are equal.
 */
using System;

namespace ZalreVia.Control {
	public class FilterCategory {
		public FilterCategory() {
		}

		string id;
		public string Id {
			set {
				id = value;
			}
			get {
				return id;
			}
		}

		string name;
		public string Name {
			set {
				name = value;
			}
			get {
				return name;
			}
		}

		int count;
		public int Count {
			set {
				count = value;
			}
			get {
				return count;
			}
		}

		public override int GetHashCode() {
			return GetHashCodeOfElement(Id) ^ GetHashCodeOfElement(Name);
		}

		public override bool Equals(object obj) {
			if (obj == this) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (obj is FilterCategory) {
				FilterCategory other = obj as FilterCategory;
				return other.Id == this.Id && other.Name == this.Name;
			} else {
				// An object that is not a FilterCategory falls to reference equality, which is
				// false here because the identity case was already handled.
				return base.Equals(obj);
			}

		}

		protected int GetHashCodeOfElement(object elem) {
			// A null element hashes as 0, so an unset Id or Name does not throw.
			return elem != null ? elem.GetHashCode() : 0;
		}
	}
}
