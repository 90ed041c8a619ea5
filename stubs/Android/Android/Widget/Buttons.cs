// Stand-in for Mono.Android's Android.Widget.Button, EditText, CompoundButton and RadioButton (see README: stubs/Android).
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public class Button : TextView
	{
		public Button(Context context) : base(context) { }

		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class EditText : TextView
	{
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public abstract class CompoundButton : Button
	{
		protected CompoundButton(Context context) : base(context) { }

		public bool Checked { get; set; }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context) { }
	}
}
