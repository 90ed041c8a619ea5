// Stand-in for Mono.Android's Android.Text.Style.ScaleXSpan (see README: stubs/Android).
namespace Android.Text.Style
{
	public class ScaleXSpan : Java.Lang.Object
	{
		public ScaleXSpan(float proportion) { }
	}
}
