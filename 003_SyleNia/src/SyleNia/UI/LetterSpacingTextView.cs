/*
 * Extends TextView with adjustable letter spacing and a shadow that is applied only while drawing.
 * On Lollipop and later, spacing goes to the platform's own setLetterSpacing and getLetterSpacing
 * through JNI, and text is passed to the base. On older versions, the text is kept in originalText
 * and rebuilt with a non-breaking space between each pair of characters, each space scaled
 * horizontally from the stored spacing. The shadow values are stored and applied only during
 * OnDraw.
 */
using ZalreVia.Control;
using System;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Android.Runtime;
using Android.OS;

namespace SyleNia.UI
{
	public class LetterSpacingTextView : TextView
	{
		public class LetterSpacing
		{
			public const float NORMAL = 0.0f;
		}

		/// <summary>
		/// Resolved once when the type initializes; the method ids below are looked up on first use
		/// and cached in static fields.
		/// </summary>
		private static IntPtr class_ref = JNIEnv.FindClass("android/widget/TextView");

		private float letterSpacing;
		private string originalText = string.Empty;

		public LetterSpacingTextView (Context context) : base (context)
		{     }

		public LetterSpacingTextView (Context context, IAttributeSet attrs) : base (context, attrs)
		{     }

		public LetterSpacingTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{     }

		public LetterSpacingTextView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{     }



		private static bool Lollipop { get { return (int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop; } }


		public float GetLetterSpacing()
		{
			if (!LetterSpacingTextView.Lollipop)
				return this.letterSpacing;

			return this.GetLetterSpacing_Lollipop();
		}

		public void SetLetterSpacing(float letterSpacing) 
		{
			if (!LetterSpacingTextView.Lollipop)
			{
				this.letterSpacing = letterSpacing;
				this.ApplyLetterSpacing();
			}
			else
			{
				this.SetLetterSpacing_Lollipop(letterSpacing + 1f);
			}
		}

		static IntPtr id_setLetterSpacing, id_getLetterSpacing;

		public void SetLetterSpacing_Lollipop(float spacing)
		{
			if (id_setLetterSpacing == IntPtr.Zero)
				id_setLetterSpacing = JNIEnv.GetMethodID(LetterSpacingTextView.class_ref, "setLetterSpacing", "(F)V");
			JNIEnv.CallVoidMethod(base.Handle, id_setLetterSpacing, new JValue(spacing));
		}

		public float GetLetterSpacing_Lollipop()
		{
			if (id_getLetterSpacing == IntPtr.Zero)
				id_getLetterSpacing = JNIEnv.GetMethodID(LetterSpacingTextView.class_ref, "getLetterSpacing", "()F");
			return JNIEnv.CallFloatMethod(base.Handle, id_getLetterSpacing);
		}

		public override void SetText(Java.Lang.ICharSequence text, TextView.BufferType type) 
		{
			// Before Lollipop, base.SetText is reached only through ApplyLetterSpacing, and
			// originalText is kept so a later SetLetterSpacing can rebuild the text.
			if (!LetterSpacingTextView.Lollipop)
			{
				this.originalText = text == null ? string.Empty : text.ToString();
				this.ApplyLetterSpacing();
			}
			else
			{
				base.SetText(text, type);
			}
		}

		void ApplyLetterSpacing() 
		{
			StringBuilder builder = new StringBuilder();

			for (int i = 0; i < this.originalText.Length; i++)
			{
				builder.Append(this.originalText[i]);

				if (i+1 < this.originalText.Length)
					builder.Append("\u00A0");
			}

			SpannableString finalText = new SpannableString(builder.ToString());
			float scale = (this.letterSpacing + 1) / 10;

			if (finalText.Length() > 1)
			{
				for (int i = 1; i < finalText.Length(); i += 2)
				{
					finalText.SetSpan(new ScaleXSpan(scale), i, i+1, SpanTypes.ExclusiveExclusive);
				}				
			}

			base.SetText(finalText, BufferType.Spannable);
		}

		private float shadowRadius = 0f, shadowDx = 0f, shadowDy = 0f;
		private Color shadowColor;

		/// <summary>
		/// The values are only stored here, without calling the base; OnDraw applies them to the
		/// paint.
		/// </summary>
		public override void SetShadowLayer(float radius, float dx, float dy, Color color)
		{
			this.shadowRadius = radius;
			this.shadowDx = dx;
			this.shadowDy = dy;
			this.shadowColor = color;
		}

		/// <summary>
		/// Draws twice: first with the shader removed and the stored shadow set, then with the
		/// shadow cleared and the original shader restored, painted over the first pass.
		/// </summary>
		protected override void OnDraw (Canvas canvas)
		{
			Paint paint = this.Paint;
			Shader shader = paint.Shader;

			paint.SetShader(null);
			paint.SetShadowLayer (this.shadowRadius, this.shadowDx, this.shadowDy, this.shadowColor);

			base.OnDraw(canvas);

			paint.ClearShadowLayer();
			paint.SetShader(shader);

			base.OnDraw(canvas);
		}
	}
}
