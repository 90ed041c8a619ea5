// Stand-in for Mono.Android's Java.Lang.Thread (see README: stubs/Android); the app names it only in an alias.
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Thread", DoNotGenerateAcw = true)]
	public class Thread : Object
	{
	}
}
