// Stand-in for Mono.Android's Java.Lang.Boolean (see README: stubs/Android).
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		public static readonly Boolean True = new Boolean(true);
		public static readonly Boolean False = new Boolean(false);

		readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public override bool Equals(object obj)
		{
			return obj is Boolean other && other.value == value;
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public override string ToString()
		{
			return value ? "true" : "false";
		}
	}
}
