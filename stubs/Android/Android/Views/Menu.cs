// Stand-in for Mono.Android's Android.Views.IMenu, IMenuItem and MenuInflater (see README: stubs/Android).
using Android.Runtime;

namespace Android.Views
{
	public interface IMenu : IJavaObject
	{
		IMenuItem Add(string title);
	}

	public interface IMenuItem : IJavaObject
	{
		string TitleFormatted { get; }
	}

	public class MenuInflater : Java.Lang.Object
	{
	}
}
