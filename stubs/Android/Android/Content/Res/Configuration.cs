// Stand-in for Mono.Android's Android.Content.Res.Configuration and Orientation (see README: stubs/Android).
namespace Android.Content.Res
{
	public sealed class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; }
	}

	public enum Orientation
	{
		Portrait = 1,
		Landscape = 2,
	}
}
