// Stand-in for Mono.Android's Java.Lang.ICharSequence (see README: stubs/Android).
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject
	{
		int Length();
	}

	sealed class CharSequence : Object, ICharSequence
	{
		readonly string value;
		public CharSequence(string value) { this.value = value ?? ""; }
		public int Length() { return value.Length; }
		public override string ToString() { return value; }
	}
}
