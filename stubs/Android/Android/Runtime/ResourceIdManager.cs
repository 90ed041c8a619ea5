// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager (see README: stubs/Android): hands the app's resource ids
// to its libraries by calling the app's generated Resource.UpdateIdValues once.
using System.Reflection;

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		static bool done;

		public static void UpdateIdValues()
		{
			var resource = Android.Content.Res.ResourceTable.ResourceClass;
			if (done || resource == null)
				return;
			done = true;
			resource.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
		}
	}
}
