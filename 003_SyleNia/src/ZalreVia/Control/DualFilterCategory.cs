/*
 * Extends a filter category with a second identifier that counts for equality but not for the
 * hash, so entries that differ only in SecondId share a hash code yet compare unequal.
 */
using System;

namespace ZalreVia.Control {
	public class DualFilterCategory : FilterCategory {
        public DualFilterCategory()
            : base() {
            
        }

		string secondId;
		public string SecondId {
			set {
				secondId = value;
			}
			get {
				return secondId;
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
			if (obj is DualFilterCategory) {
				DualFilterCategory other = obj as DualFilterCategory;
				return other.Id == this.Id && other.Name == this.Name && other.SecondId == this.SecondId;
			} else {
				// Against a plain FilterCategory this falls back to comparing Id and Name only.
				return base.Equals(obj);
			}
		}

        
	}
}
