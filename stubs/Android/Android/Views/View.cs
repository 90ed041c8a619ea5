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

		public View(Context context) { Context = context; }

		public View(Context context, IAttributeSet attrs) : this(context) { }

		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; }

		public int Id { get; set; }

		public virtual ViewStates Visibility { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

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

		public int BackgroundResource { get; private set; }

		public Color BackgroundColor { get; private set; }

		public int Left { get; internal set; }

		public int Top { get; internal set; }

		public int Right { get; internal set; }

		public int Bottom { get; internal set; }

		public int Width { get { return Right - Left; } }

		public int Height { get { return Bottom - Top; } }

		public int MeasuredWidth { get; internal set; }

		public int MeasuredHeight { get; internal set; }

		public float X { get; set; }

		public float Y { get; set; }

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		public Handler Handler { get { return null; } }

		public IBinder WindowToken { get { return null; } }

		public Resources Resources { get { return Context == null ? null : Context.Resources; } }

		public ViewTreeObserver ViewTreeObserver { get { return viewTreeObserver ?? (viewTreeObserver = new ViewTreeObserver()); } }

		public event EventHandler Click;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public event EventHandler<KeyEventArgs> KeyPress;

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		public event EventHandler<TouchEventArgs> Touch;

		public virtual bool PerformClick()
		{
			var handler = Click;
			if (handler == null)
				return false;
			handler(this, EventArgs.Empty);
			return true;
		}

		public View FindViewById(int id) { return FindViewTraversal(id); }

		public T FindViewById<T>(int id) where T : View { return FindViewById(id) as T; }

		internal virtual View FindViewTraversal(int id) { return id == Id ? this : null; }

		public void Invalidate() { }

		public void PostInvalidate() { }

		public void PostInvalidateDelayed(long delayMilliseconds) { }

		public void RequestLayout() { }

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }

		protected virtual void OnDraw(Canvas canvas) { }

		public bool Post(Action action) { return true; }

		public bool PostDelayed(Action action, long delayMillis) { return true; }

		public void SetBackgroundColor(Color color) { BackgroundColor = color; Background = null; BackgroundResource = 0; }

		public void SetBackgroundDrawable(Drawable background) { Background = background; BackgroundResource = 0; }

		public void SetBackgroundResource(int resid) { BackgroundResource = resid; Background = null; }

		public void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public void SetX(float x) { X = x; }

		public void SetY(float y) { Y = y; }

		public partial class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

			public bool HasFocus { get; }
		}

		public partial class KeyEventArgs : EventArgs
		{
			public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }

			public KeyEvent Event { get; }

			public bool Handled { get; set; }

			public Keycode KeyCode { get; }
		}

		public partial class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
			{
				V = v;
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
				OldLeft = oldLeft;
				OldTop = oldTop;
				OldRight = oldRight;
				OldBottom = oldBottom;
			}

			public View V { get; }
			public int Left { get; }
			public int Top { get; }
			public int Right { get; }
			public int Bottom { get; }
			public int OldLeft { get; }
			public int OldTop { get; }
			public int OldRight { get; }
			public int OldBottom { get; }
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
