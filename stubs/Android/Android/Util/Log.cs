// Stand-in for Mono.Android's Android.Util.Log (see README: stubs/Android): messages go to the debug trace.
namespace Android.Util
{
	public sealed class Log : Java.Lang.Object
	{
		static int Write(string level, string tag, string msg)
		{
			System.Diagnostics.Debug.WriteLine(level + "/" + tag + ": " + msg);
			return 0;
		}

		public static int Debug(string tag, string msg) { return Write("D", tag, msg); }
		public static int Error(string tag, string msg) { return Write("E", tag, msg); }
		public static int Info(string tag, string msg) { return Write("I", tag, msg); }
		public static int Verbose(string tag, string msg) { return Write("V", tag, msg); }
		public static int Warn(string tag, string msg) { return Write("W", tag, msg); }
	}
}
