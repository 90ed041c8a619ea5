// Stand-in for Mono.Android's Android.Content.Res.Configuration and Orientation (see README: stubs/Android).
namespace Android.Content.Res
{
	public sealed class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; }
	}

	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2,
	}
}
