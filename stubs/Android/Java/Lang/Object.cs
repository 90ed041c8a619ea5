// Stand-in for Mono.Android's Java.Lang.Object (see README: stubs/Android).
// Every peer gets a non-zero handle while it is alive; Dispose sets it to zero and releases the reference.
// A binding peer is built with a zero handle and then given the handle of its Java-side object (SetHandle).
// The handle table lets GetObject<T> find the managed peer of a handle.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object : IJavaObject, IDisposable
	{
		static long lastHandle = 0x1000;
		static readonly ConcurrentDictionary<IntPtr, WeakReference<Object>> peers = new ConcurrentDictionary<IntPtr, WeakReference<Object>>();

		IntPtr handle;

		public Object()
		{
			SetHandle(NewHandle(), JniHandleOwnership.TransferLocalRef);
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		/// <summary>A fresh handle, unique in this process.</summary>
		internal static IntPtr NewHandle()
		{
			return new IntPtr(Interlocked.Increment(ref lastHandle));
		}

		public IntPtr Handle { get { return handle; } }

		protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }

		protected virtual Type ThresholdType { get { return GetType(); } }

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				peers.TryRemove(handle, out _);
			handle = value;
			if (value != IntPtr.Zero)
				peers[value] = new WeakReference<Object>(this);
		}

		/// <summary>The live managed peer registered under a handle, or null.</summary>
		internal static Object PeekObject(IntPtr handle)
		{
			if (handle != IntPtr.Zero && peers.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var peer))
				return peer;
			return null;
		}

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject(handle, transfer, typeof(T)) as T;
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}

		/// <summary>Hook for the JNI layer: creates a managed peer (an invoker) for a handle that has none yet.</summary>
		internal static Func<IntPtr, JniHandleOwnership, Type, IJavaObject> PeerFactory;

		internal static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = PeekObject(handle);
			if (peer != null)
				return peer;
			return PeerFactory != null ? PeerFactory(handle, transfer, type) : null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle != IntPtr.Zero)
			{
				peers.TryRemove(handle, out _);
				JNIEnv.DeleteGlobalRef(handle);
				handle = IntPtr.Zero;
			}
		}

		public override string ToString()
		{
			return JNIEnv.JavaToString(handle) ?? GetType().FullName + "@" + handle.ToString("x");
		}

		public static implicit operator Object(int value)
		{
			return new Boxed(value);
		}

		public static explicit operator int(Object value)
		{
			return (int)((Boxed)value).Value;
		}

		/// <summary>A managed value carried as a Java object (what Java.Lang.Integer / String are to Xamarin).</summary>
		sealed class Boxed : Object
		{
			public readonly object Value;
			public Boxed(object value) { Value = value; }
			public override string ToString() { return Value.ToString(); }
			public override bool Equals(object obj) { return obj is Boxed b && Equals(b.Value, Value); }
			public override int GetHashCode() { return Value.GetHashCode(); }
		}
	}
}
