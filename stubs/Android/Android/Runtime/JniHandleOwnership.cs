// Stand-in for Mono.Android's Android.Runtime.JniHandleOwnership (see README: stubs/Android).
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}
}
