// Stand-in for Mono.Android's Java.Lang.ICharSequence (see README: stubs/Android).
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject
	{
		char CharAt(int index);
		int Length();
	}

	sealed class CharSequence : Object, ICharSequence
	{
		readonly string value;
		public CharSequence(string value) { this.value = value ?? ""; }
		public char CharAt(int index) { return value[index]; }
		public int Length() { return value.Length; }
		public override string ToString() { return value; }
	}
}
