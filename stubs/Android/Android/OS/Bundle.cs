// Stand-in for Mono.Android's Android.OS.Bundle (see README: stubs/Android).
using System.Collections.Generic;

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void PutBoolean(string key, bool value) { values[key] = value; }

		public bool GetBoolean(string key) { return values.TryGetValue(key, out var v) && v is bool b && b; }
	}
}
