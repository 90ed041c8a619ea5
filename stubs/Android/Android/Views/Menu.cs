// Stand-in for Mono.Android's Android.Views.IMenu, IMenuItem and MenuInflater (see README: stubs/Android).
using Android.Runtime;

namespace Android.Views
{
	public interface IMenu : IJavaObject
	{
		IMenuItem Add(string title);
		IMenuItem GetItem(int index);
		int Size();
	}

	public interface IMenuItem : IJavaObject
	{
	}

	public class MenuInflater : Java.Lang.Object
	{
	}
}
