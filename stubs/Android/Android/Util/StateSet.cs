// Stand-in for Mono.Android's Android.Util.StateSet (see README: stubs/Android).
using System.Collections.Generic;

namespace Android.Util
{
	public class StateSet : Java.Lang.Object
	{
		public static IList<int> WildCard { get { return new int[0]; } }
	}
}
