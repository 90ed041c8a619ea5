// Stand-in for Mono.Android's Android.Views.LayoutInflater (see README: stubs/Android).
using Android.Content;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		protected LayoutInflater(Context context) { Context = context; }

		public virtual Context Context { get; }

		public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

		public virtual View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) { return null; }
	}
}
