// Stand-in for Mono.Android's Android.OS.Build and BuildVersionCodes (see README: stubs/Android).
namespace Android.OS
{
	public class Build : Java.Lang.Object
	{
		public class VERSION : Java.Lang.Object
		{
			public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.Lollipop; } }
		}
	}

	public enum BuildVersionCodes
	{
		KitkatWatch = 20,
		Lollipop = 21,
	}
}
