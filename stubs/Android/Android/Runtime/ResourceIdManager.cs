// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager (see README: stubs/Android).
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}
