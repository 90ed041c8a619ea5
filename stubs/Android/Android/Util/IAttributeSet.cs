// Stand-in for Mono.Android's Android.Util.IAttributeSet (see README: stubs/Android).
namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
	}
}
