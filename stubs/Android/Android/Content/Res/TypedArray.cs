// Stand-in for Mono.Android's Android.Content.Res.TypedArray (see README: stubs/Android).
namespace Android.Content.Res
{
	public class TypedArray : Java.Lang.Object
	{
		readonly string[] texts;

		internal TypedArray(string[] texts) { this.texts = texts; }

		public string GetText(int index) { return index >= 0 && index < texts.Length ? texts[index] : null; }

		public void Recycle() { }
	}
}
