// Stand-in for Mono.Android's Android.OS.Bundle (see README: stubs/Android).
using System.Collections.Generic;

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		T Get<T>(string key) { return values.TryGetValue(key, out var v) && v is T t ? t : default(T); }

		public void PutBoolean(string key, bool value) { values[key] = value; }

		public bool GetBoolean(string key) { return values.TryGetValue(key, out var v) && v is bool b && b; }

		public void PutInt(string key, int value) { values[key] = value; }

		public int GetInt(string key) { return Get<int>(key); }

		public void PutParcelable(string key, Java.Lang.Object value) { values[key] = value; }

		public Java.Lang.Object GetParcelable(string key) { return Get<Java.Lang.Object>(key); }

		public void PutStringArrayList(string key, IList<string> value) { values[key] = value; }

		public IList<string> GetStringArrayList(string key) { return Get<IList<string>>(key); }
	}
}
