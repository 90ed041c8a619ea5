// Stand-in for Mono.Android's Android.Runtime.JValue (see README: stubs/Android).
// An argument of a JNI call: a primitive value, or a handle that JNIEnv resolves to its object
// (for a managed callee that wants a peer type: to the managed peer of that object).
using System;

namespace Android.Runtime
{
	public struct JValue
	{
		readonly object value;

		public JValue(bool value)
		{
			this.value = value;
		}

		public JValue(int value)
		{
			this.value = value;
		}

		public JValue(float value)
		{
			this.value = value;
		}

		public JValue(IntPtr value)
		{
			this.value = value;
		}

		public JValue(IJavaObject value)
		{
			this.value = value == null ? IntPtr.Zero : value.Handle;
		}

		internal object ToObject(Type type)
		{
			if (!(value is IntPtr handle))
				return Convert.ChangeType(value, type);
			var target = JNIEnv.Target(handle);
			return target == null || type.IsInstanceOfType(target) ? target : Java.Lang.Object.GetObject(handle, JniHandleOwnership.DoNotTransfer, type);
		}
	}
}
