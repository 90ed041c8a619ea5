// Stand-in for Mono.Android's Java.IO.IFlushable (see README: stubs/Android); it makes `using Java.IO;` resolve.
namespace Java.IO
{
	public interface IFlushable : Android.Runtime.IJavaObject
	{
		void Flush();
	}
}
