// Stand-in for Mono.Android's Android.Widget.TextView (see README: stubs/Android).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		Java.Lang.ICharSequence text = new Java.Lang.CharSequence("");
		TextPaint paint;

		public TextView(Context context) : base(context) { }

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string Text
		{
			get { return text.ToString(); }
			set { SetText(new Java.Lang.CharSequence(value), BufferType.Normal); }
		}

		public string Hint { get; set; }

		public float TextSize { get; private set; } = 14;

		public ComplexUnitType TextSizeUnit { get; private set; } = ComplexUnitType.Sp;

		public int MaxLines { get; private set; } = int.MaxValue;

		public int MinLines { get; private set; }

		public int LineCount { get { return Lines(Width > 0 ? Width - PaddingLeft - PaddingRight : int.MaxValue); } }

		public int LineHeight { get { return (int)Math.Round(TextSizePixels * 1.2f); } }

		float TextSizePixels { get { return Resources == null ? TextSize : TypedValue.ApplyDimension(TextSizeUnit, TextSize, Resources.DisplayMetrics); } }

		float CharWidth { get { return TextSizePixels * 0.55f; } }

		int Lines(int width)
		{
			if (text.Length() == 0)
				return 0;
			int lines = 0;
			foreach (var line in Text.Split('\n'))
				lines += Math.Max(1, (int)Math.Ceiling(line.Length * CharWidth / Math.Max(1, width)));
			return lines;
		}

		internal override System.Drawing.Size OnMeasureContent(int width, int height)
		{
			var longest = 0;
			foreach (var line in (text.Length() == 0 ? Hint ?? "" : Text).Split('\n'))
				longest = Math.Max(longest, line.Length);
			var innerWidth = width - PaddingLeft - PaddingRight;
			var lines = Math.Max(MinLines, Math.Min(MaxLines, Math.Max(1, Lines(innerWidth))));
			return new System.Drawing.Size((int)Math.Ceiling(Math.Min(innerWidth, longest * CharWidth)), lines * LineHeight);
		}

		public TextPaint Paint { get { return paint ?? (paint = new TextPaint()); } }

		public float LetterSpacing
		{
			[Register("getLetterSpacing", "()F", "")]
			get;
			[Register("setLetterSpacing", "(F)V", "")]
			set;
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public virtual void SetText(Java.Lang.ICharSequence text, BufferType type)
		{
			var before = this.text.Length();
			this.text = text ?? new Java.Lang.CharSequence("");
			RequestLayout();
			TextChanged?.Invoke(this, new TextChangedEventArgs());
		}

		public void SetHint(int resid) { Hint = Resources.GetString(resid); }

		public void SetMaxLines(int maxLines) { MaxLines = maxLines; }

		public void SetMinLines(int minLines) { MinLines = minLines; }

		public virtual void SetShadowLayer(float radius, float dx, float dy, Color color) { }

		public void SetTextColor(Color color) { }

		public void SetTextSize(ComplexUnitType unit, float size) { TextSizeUnit = unit; TextSize = size; RequestLayout(); }

		public void SetTypeface(Typeface tf, TypefaceStyle style) { }

		public sealed class BufferType : Java.Lang.Object
		{
			BufferType() { }

			public static BufferType Normal { get; } = new BufferType();

			public static BufferType Spannable { get; } = new BufferType();
		}
	}
}
