// Stand-in for Mono.Android's Android.Text.SpannableString, SpanTypes, TextPaint and TextChangedEventArgs (see README: stubs/Android).
using System;
using Android.Graphics;

namespace Android.Text
{
	public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
	{
		readonly string text;

		public SpannableString(string source) { text = source ?? ""; }

		public int Length() { return text.Length; }

		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }

		public override string ToString() { return text; }
	}

	[Flags]
	public enum SpanTypes
	{
		ExclusiveExclusive = 33,
	}

	public class TextPaint : Paint
	{
	}

	public class TextChangedEventArgs : EventArgs
	{
	}
}
