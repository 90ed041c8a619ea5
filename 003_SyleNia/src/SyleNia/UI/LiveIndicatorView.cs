using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Graphics;
using ZalreVia.UI;


namespace SyleNia.UI
{
	/// <summary>
	/// Live indicator view.
	/// </summary>
	internal class LiveIndicatorView : View
	{
		/// <summary>
		/// How long to the live start.
		/// </summary>
		private TimeSpan liveIn;

		/// <summary>
		/// The string to render.
		/// </summary>
		private string renderString = string.Empty;

		/// <summary>
		/// The live indicator string.
		/// </summary>
		private string liveRenderString = "Jetzt";

		/// <summary>
		/// The live indicator string 2nd line.
		/// </summary>
		private string liveRenderString2 = "Live";

		/// <summary>
		/// String in Unit(s).
		/// </summary>
		private string inString = "in";

		/// <summary>
		/// Hours.
		/// </summary>
		private string hoursString = "Stunde(n)";

		/// <summary>
		/// Minutes.
		/// </summary>
		private string minutesString = "Minute(n)";

		/// <summary>
		/// Days.
		/// </summary>
		private string daysString = "Tag(en)";

		/// <summary>
		/// The color of the number whick tells how long till the livetv starts.
		/// </summary>
		private Color numberColor = Color.White;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos1;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos2;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos3;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos4;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos5;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos3Details;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos4Details;

		/// <summary>
		/// The live text position.
		/// </summary>
		private PointF liveTextPos5Details;

		/// <summary>
		/// The current paint used for rendering.
		/// </summary>
		private Paint currentPaint = new Paint();

		/// <summary>
		/// Native constructor, need to implement. Called by java code.
		/// Never called because this view is instantiate prgrom code.
		/// </summary>
		/// <param name="javaReference">Java reference.</param>
		/// <param name="transfer">Transfer.</param>
		public LiveIndicatorView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SyleNia.UI.LiveIndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public LiveIndicatorView(Context context) : base(context)
		{
			init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SyleNia.UI.LiveIndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attribSet">Attrib set.</param>
		public LiveIndicatorView(Context context, IAttributeSet attribSet) : base(context, attribSet)
		{
			init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SyleNia.UI.LiveIndicatorView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="attribSet">Attrib set.</param>
		/// <param name="defStyle">Def style.</param>
		public LiveIndicatorView(Context context, IAttributeSet attribSet, int defStyle) : base(context, attribSet, defStyle)
		{
			init();
		}

		/// <summary>
		/// Init this instance.
		/// </summary>
		private void init()
		{
			// get a float pixel value based on density by applying dp -> pixel conversion. 
			// Later this will be used for positioning the elements.
			liveTextPos = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics));
			liveTextPos1 = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics));
			liveTextPos2 = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 22, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Context.Resources.DisplayMetrics));
			liveTextPos3 = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Context.Resources.DisplayMetrics));
			liveTextPos4 = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 26, Context.Resources.DisplayMetrics));
			liveTextPos5 = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 29, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 3, Context.Resources.DisplayMetrics));

			liveTextPos3Details = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 18, Context.Resources.DisplayMetrics));
			liveTextPos4Details = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 32, Context.Resources.DisplayMetrics));
			liveTextPos5Details = new PointF(TypedValue.ApplyDimension(ComplexUnitType.Dip, 32, Context.Resources.DisplayMetrics), TypedValue.ApplyDimension(ComplexUnitType.Dip, 6, Context.Resources.DisplayMetrics));

			// antialias to make fonts more smooth
			currentPaint.AntiAlias = true;

			// medium font
			currentPaint.SetTypeface(GlobalConstants.Font.SKY_TEXT_MEDIUM);

			LiveIn = new TimeSpan(0, 0, 55, 0);
		}

		/// <summary>
		/// Gets or sets how long till the livetv starts.
		/// </summary>
		/// <value>The live in.</value>
		public TimeSpan LiveIn
		{
			get
			{
				return this.liveIn;
			}
			set
			{
				this.liveIn = value;

				string currentTime = DateTime.Now.ToString("HH:mm:ss tt");
				var tokens = currentTime.Split(new char[] { ':' });
				int result = 0;
				if (value.TotalDays >= 1)
				{
					int startHour = Convert.ToInt32(tokens[0]) + value.Hours;
					if (startHour >= 24)
					{
						result = (int)LiveIn.TotalDays + 1;
					}
					else
					{
						result = (int)LiveIn.TotalDays;
					}
				}
				else if (value.TotalHours >= 1)
				{
					result = (int)LiveIn.TotalHours;
				}
				else if (value.TotalMinutes >= 1)
				{
					result = (int)LiveIn.TotalMinutes;
				}

				this.renderString = result.ToString();
				this.PostInvalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether time to go for an program is displayed.
		/// </summary>
		/// <value><c>true</c> if this instance is details; otherwise, <c>false</c>.</value>
		public bool IsDetails
		{
			get;
			set;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			UIUtils.ClearAndDispose(
				liveTextPos, liveTextPos1, liveTextPos2, liveTextPos3, liveTextPos4, liveTextPos5, liveTextPos3Details, liveTextPos4Details, liveTextPos5Details
			);
			liveTextPos = liveTextPos1 = liveTextPos2 = liveTextPos3 = liveTextPos4 = liveTextPos5 = liveTextPos3Details = liveTextPos4Details = liveTextPos5Details = null;
		}

		///<summary>
		///Implement this to do your drawing.
		///</summary>
		///<param name="canvas">the canvas on which the background will be drawn</param>
		protected override void OnDraw(Canvas canvas)
		{
			currentPaint.Color = numberColor;
			if (!IsDetails)
			{
				if (LiveIn.TotalMinutes >= 1)
				{
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 13, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString2, liveTextPos1.X, liveTextPos1.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Context.Resources.DisplayMetrics);
					canvas.DrawText(inString, liveTextPos3.X, liveTextPos3.Y + (currentPaint.TextSize * .75f), currentPaint);

					string title = null;
					if (LiveIn.TotalDays >= 1)
					{
						title = daysString;
					}
					else if (LiveIn.TotalHours >= 1)
					{
						title = hoursString;
					}
					else if (LiveIn.TotalMinutes >= 1)
					{
						title = minutesString;
					}
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 9, Context.Resources.DisplayMetrics);
					canvas.DrawText(title, liveTextPos4.X, liveTextPos4.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 26, Context.Resources.DisplayMetrics);
					canvas.DrawText(renderString, liveTextPos5.X, liveTextPos5.Y + (currentPaint.TextSize * .75f), currentPaint);
				}
				else
				{
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 13, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString, liveTextPos.X, liveTextPos.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 20, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString2, liveTextPos2.X, liveTextPos2.Y + (currentPaint.TextSize * .75f), currentPaint);
				}
			}
			else
			{
				currentPaint.SetTypeface(GlobalConstants.Font.SKY_TEXT_BOLD);
				if (LiveIn.TotalMinutes >= 1)
				{
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 13, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString2, liveTextPos1.X, liveTextPos1.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics);
					canvas.DrawText(inString, liveTextPos3Details.X, liveTextPos3Details.Y + (currentPaint.TextSize * .75f), currentPaint);

					string title = null;
					if (LiveIn.TotalDays >= 1)
					{
						title = daysString;
					}
					else if (LiveIn.TotalHours >= 1)
					{
						title = hoursString;
					}
					else if (LiveIn.TotalMinutes >= 1)
					{
						title = minutesString;
					}
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics);
					canvas.DrawText(title, liveTextPos4Details.X, liveTextPos4Details.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 26, Context.Resources.DisplayMetrics);
					canvas.DrawText(renderString, liveTextPos5Details.X, liveTextPos5Details.Y + (currentPaint.TextSize * .75f), currentPaint);
				}
				else
				{
					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 20, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString, liveTextPos.X, liveTextPos.Y + (currentPaint.TextSize * .75f), currentPaint);

					currentPaint.TextSize = TypedValue.ApplyDimension(ComplexUnitType.Dip, 26, Context.Resources.DisplayMetrics);
					canvas.DrawText(liveRenderString2, liveTextPos2.X, liveTextPos2.Y + (currentPaint.TextSize * 1.0f), currentPaint);
				}
			}
		}
	}
}
