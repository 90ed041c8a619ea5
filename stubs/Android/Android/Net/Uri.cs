// Stand-in for Mono.Android's Android.Net.Uri (see README: stubs/Android).
namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object
	{
		public static Uri Parse(string uriString) { return new StringUri(uriString); }

		sealed class StringUri : Uri
		{
			readonly string value;

			public StringUri(string value) { this.value = value; }

			public override string ToString() { return value; }
		}
	}
}
