// Stand-in for Mono.Android's Android.Views input types: KeyEvent, MotionEvent and their enums (see README: stubs/Android).
namespace Android.Views
{
	public class KeyEvent : Java.Lang.Object
	{
		public KeyEventActions Action { get; }
	}

	public enum KeyEventActions
	{
		Down = 0,
	}

	public enum Keycode
	{
		Enter = 66,
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		MotionEvent() { }

		public MotionEventActions Action { get; private set; }

		public long EventTime { get; private set; }

		public float X { get; private set; }

		public float Y { get; private set; }

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
		{
			return new MotionEvent { EventTime = eventTime, Action = action, X = x, Y = y };
		}
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	[System.Flags]
	public enum MetaKeyStates
	{
		None = 0,
	}
}
