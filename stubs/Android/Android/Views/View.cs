// Stand-in for Mono.Android's Android.Views.View (see README: stubs/Android).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		ViewTreeObserver viewTreeObserver;
		ViewStates visibility;
		ViewGroup.LayoutParams layoutParameters;
		EventHandler click;

		public View(Context context) { Context = context; }

		public View(Context context, IAttributeSet attrs) : this(context) { }

		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal static View Focused { get; private set; }

		public Context Context { get; }

		public int Id { get; set; }

		public virtual ViewStates Visibility
		{
			get { return visibility; }
			set { visibility = value; RequestLayout(); }
		}

		public Java.Lang.Object Tag { get; set; }

		public ViewGroup.LayoutParams LayoutParameters
		{
			get { return layoutParameters; }
			set { layoutParameters = value; RequestLayout(); }
		}

		public IViewParent Parent { get; internal set; }

		public View RootView
		{
			get
			{
				View view = this;
				while (view.Parent is View parent)
					view = parent;
				return view;
			}
		}

		public float Alpha { get; set; } = 1f;

		public bool Clickable { get; set; }

		public bool Enabled { get; set; } = true;

		public bool SaveEnabled { get; set; } = true;

		public bool SaveFromParentEnabled { get; set; } = true;

		public Drawable Background { get; private set; }

		public int Left { get; internal set; }

		public int Top { get; internal set; }

		public int Right { get; internal set; }

		public int Bottom { get; internal set; }

		public int Width { get { return Right - Left; } }

		public int Height { get { return Bottom - Top; } }

		public int MeasuredWidth { get; internal set; }

		public int MeasuredHeight { get; internal set; }

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		public Handler Handler { get { return Looper.MainLooper == null ? null : Looper.MainLooper.MainHandler; } }

		public IBinder WindowToken { get { return null; } }

		public Resources Resources { get { return Context == null ? null : Context.Resources; } }

		public ViewTreeObserver ViewTreeObserver { get { return viewTreeObserver ?? (viewTreeObserver = new ViewTreeObserver()); } }

		// As Android: setting a click listener makes the view clickable.
		public event EventHandler Click
		{
			add { click += value; Clickable = true; }
			remove { click -= value; }
		}

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public event EventHandler<KeyEventArgs> KeyPress;

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		public event EventHandler<TouchEventArgs> Touch;

		public virtual bool PerformClick()
		{
			var handler = click;
			if (handler == null)
				return false;
			handler(this, EventArgs.Empty);
			return true;
		}

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			var touch = Touch;
			if (touch != null && Enabled)
			{
				var args = new TouchEventArgs(true, e);
				touch(this, args);
				if (args.Handled)
					return true;
			}
			if (Clickable && Enabled && e.Action == MotionEventActions.Up)
				PerformClick();
			return Clickable;
		}

		public bool RequestFocus()
		{
			if (Focused == this || Visibility != ViewStates.Visible || !Enabled)
				return Focused == this;
			var previous = Focused;
			Focused = this;
			if (previous != null)
				previous.FocusChange?.Invoke(previous, new FocusChangeEventArgs());
			FocusChange?.Invoke(this, new FocusChangeEventArgs());
			return true;
		}

		public View FindViewById(int id) { return FindViewTraversal(id); }

		public T FindViewById<T>(int id) where T : View { return Cast<T>(FindViewById(id)); }

		internal static T Cast<T>(View view) where T : View
		{
			if (view == null || view is T)
				return (T)view;
			throw new InvalidCastException("View " + (Android.Content.Res.ResourceTable.Name("Id", view.Id) ?? view.Id.ToString()) + " is a " + view.GetType().FullName + ", not a " + typeof(T).FullName + ".");
		}

		internal virtual View FindViewTraversal(int id) { return id == Id ? this : null; }

		public void PostInvalidate() { }

		public void PostInvalidateDelayed(long delayMilliseconds) { }

		public void RequestLayout() { Android.App.ActivityThread.ScheduleTraversal(); }

		public void Measure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var metrics = Android.App.ActivityThread.Resources?.DisplayMetrics;
			int width = widthMeasureSpec < 0 && metrics != null ? metrics.WidthPixels : Math.Max(0, widthMeasureSpec);
			int height = heightMeasureSpec < 0 && metrics != null ? metrics.HeightPixels : Math.Max(0, heightMeasureSpec);
			if (Visibility == ViewStates.Gone)
			{
				MeasuredWidth = MeasuredHeight = 0;
				return;
			}
			var lp = LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			int? exactWidth = lp.Width >= 0 ? lp.Width : lp.Width == ViewGroup.LayoutParams.MatchParent ? width : (int?)null;
			int? exactHeight = lp.Height >= 0 ? lp.Height : lp.Height == ViewGroup.LayoutParams.MatchParent ? height : (int?)null;
			var content = OnMeasureContent(exactWidth ?? width, exactHeight ?? height);
			MeasuredWidth = exactWidth ?? Math.Min(width, content.Width + PaddingLeft + PaddingRight);
			MeasuredHeight = exactHeight ?? Math.Min(height, content.Height + PaddingTop + PaddingBottom);
		}

		// The size of what the view shows inside its padding, given the room it has.
		internal virtual System.Drawing.Size OnMeasureContent(int width, int height)
		{
			return Background is BitmapDrawable b && b.Bitmap != null ? new System.Drawing.Size(b.Bitmap.Width, b.Bitmap.Height) : System.Drawing.Size.Empty;
		}

		public void Layout(int l, int t, int r, int b)
		{
			int oldLeft = Left, oldTop = Top, oldRight = Right, oldBottom = Bottom;
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
			OnLayoutChildren();
			if (l != oldLeft || t != oldTop || r != oldRight || b != oldBottom)
				LayoutChange?.Invoke(this, new LayoutChangeEventArgs(t, b));
		}

		internal virtual void OnLayoutChildren() { }

		internal virtual void DispatchGlobalLayout()
		{
			if (viewTreeObserver != null)
				viewTreeObserver.DispatchOnGlobalLayout();
		}

		protected virtual void OnDraw(Canvas canvas) { }

		internal void Draw(Canvas canvas) { OnDraw(canvas); }

		// The texts the view draws itself, in drawing order.
		internal string DrawnText()
		{
			var canvas = new Canvas(Width, Height);
			OnDraw(canvas);
			return string.Join(" ", canvas.Texts);
		}

		public bool Post(Action action) { return Handler.Post(action); }

		public bool PostDelayed(Action action, long delayMillis) { return Handler.PostDelayed(action, delayMillis); }

		public void SetBackgroundColor(Color color) { SetBackgroundDrawable(new ColorDrawable(color)); }

		public void SetBackgroundDrawable(Drawable background)
		{
			Background = background;
			RequestLayout();
		}

		public void SetBackgroundResource(int resid) { SetBackgroundDrawable(resid == 0 ? null : Resources.GetDrawable(resid)); }

		public void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
			RequestLayout();
		}

		public void SetX(float x) { }

		public void SetY(float y) { }

		public partial class FocusChangeEventArgs : EventArgs
		{
		}

		public partial class KeyEventArgs : EventArgs
		{
			public KeyEvent Event { get; }

			public bool Handled { get; set; }

			public Keycode KeyCode { get; }
		}

		public partial class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int top, int bottom) { Top = top; Bottom = bottom; }

			public int Top { get; }
			public int Bottom { get; }
		}

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }

			public MotionEvent Event { get; }

			public bool Handled { get; set; }
		}
	}

	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}
}
