// Stand-in for Mono.Android's Android.Runtime.JavaDictionary and JavaDictionary<K, V> (see README: stubs/Android).
// The Java side of a java.util.Map is a Hashtable in the JNIEnv object table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	public class JavaDictionary : Java.Lang.Object
	{
		public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			var map = JNIEnv.Target(handle) as IDictionary;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JNIEnv.DeleteLocalRef(handle);
			return map;
		}

		public static IntPtr ToLocalJniHandle(IDictionary dictionary)
		{
			return dictionary == null ? IntPtr.Zero : JNIEnv.Add(new Hashtable(dictionary));
		}
	}

	public class JavaDictionary<K, V> : JavaDictionary
	{
		public static new IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			return JavaDictionary.FromJniHandle(handle, transfer)?.Cast<DictionaryEntry>().ToDictionary(entry => (K) entry.Key, entry => (V) entry.Value);
		}

		public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
		{
			return dictionary == null ? IntPtr.Zero : JNIEnv.Add(new Hashtable(dictionary.ToDictionary(entry => entry.Key, entry => entry.Value)));
		}
	}
}
