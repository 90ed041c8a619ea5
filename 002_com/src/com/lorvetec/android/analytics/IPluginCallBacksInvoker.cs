/*
 * Wraps a Java object that implements the plugin callbacks interface so C# can call it, and
 * supplies native entry points through which Java calls into a C# implementation of
 * IPluginCallBacks. C#-to-Java calls go through the public members. Each member caches a JNI
 * method ID looked up on the wrapped object's runtime class, then invokes it on Handle. Java-to-C#
 * calls go through the Get…Handler methods named in the interface's Register attributes. Each one
 * hands out a cached delegate for an n_ method, which finds the managed peer and forwards to the
 * interface member. class_ref is set in the constructor and released in Dispose, so members depend
 * on a completed constructor.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Android.Analytics;

namespace Com.Lorvetec.Android.Analytics {

	/// <summary>
	/// The interface's Register attribute names this class as its invoker, so the interop layer
	/// uses it when a Java object of that interface arrives without a more specific managed peer.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/android/analytics/PluginCallBacks", DoNotGenerateAcw=true)]
	internal class IPluginCallBacksInvoker : global::Java.Lang.Object, global::Com.Lorvetec.Android.Analytics.IPluginCallBacks {
		/// <summary>
		/// Global reference to the wrapped object's runtime class rather than the interface; method
		/// IDs are looked up against it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs before the base constructor takes the handle, so a handle of the wrong
		/// type throws before any wrapper state exists.
		/// </summary>
		public IPluginCallBacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global reference and deleting the local one keeps the class
			// usable in later calls without holding a local slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The interface class is looked up once, when this type is first initialized; Validate
		/// tests handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/lorvetec/android/analytics/PluginCallBacks");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IPluginCallBacksInvoker); }
		}

		/// <summary>
		/// Returns the managed peer for handle; transfer decides whether the caller's reference is
		/// handed over.
		/// </summary>
		public static global::Com.Lorvetec.Android.Analytics.IPluginCallBacks GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (handle, transfer);
		}

		/// <summary>
		/// Accepts any Java object whose class implements the interface. For example, a handle to a
		/// java.lang.String fails IsInstanceOf, and the message names java.lang.String and the
		/// expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.android.analytics.PluginCallBacks"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset keep a second Dispose from deleting the same global
			// reference twice; the base Dispose runs last.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Created on first request and kept static, so one delegate serves every registration and
		/// stays reachable while Java may call it.
		/// </summary>
		static Delegate cb_getFps;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this when binding Java's getFps to a native entry point.
		/// JNINativeWrapper wraps n_GetFps so that managed exceptions are marshaled instead of
		/// crossing the JNI boundary.
		/// </summary>
		static Delegate GetGetFpsHandler ()
		{
			if (cb_getFps == null)
				cb_getFps = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFps);
			return cb_getFps;
		}

		/// <summary>
		/// Runs when Java calls getFps on an object backed by C#. DoNotTransfer leaves native__this
		/// owned by the Java caller, because JNI frees call arguments when the call returns.
		/// </summary>
		static float n_GetFps (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Fps;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache, zero until the first Fps read; wrappers over objects of different
		/// runtime classes each look up their own ID.
		/// </summary>
		IntPtr id_getFps;
		public float Fps {
			get {
				if (id_getFps == IntPtr.Zero)
					id_getFps = JNIEnv.GetMethodID (class_ref, "getFps", "()F");
				// Example: the first Fps read finds id_getFps zero, looks up getFps with signature
				// ()F and stores the ID; a second read goes straight to CallFloatMethod.
				return JNIEnv.CallFloatMethod (Handle, id_getFps);
			}
		}

		static Delegate cb_isLive;
#pragma warning disable 0169
		static Delegate GetIsLiveHandler ()
		{
			if (cb_isLive == null)
				cb_isLive = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLive);
			return cb_isLive;
		}

		static bool n_IsLive (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLive;
		}
#pragma warning restore 0169

		IntPtr id_isLive;
		public bool IsLive {
			get {
				if (id_isLive == IntPtr.Zero)
					id_isLive = JNIEnv.GetMethodID (class_ref, "isLive", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isLive);
			}
		}

		static Delegate cb_isPlaying;
#pragma warning disable 0169
		static Delegate GetIsPlayingHandler ()
		{
			if (cb_isPlaying == null)
				cb_isPlaying = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPlaying);
			return cb_isPlaying;
		}

		static bool n_IsPlaying (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPlaying;
		}
#pragma warning restore 0169

		IntPtr id_isPlaying;
		public bool IsPlaying {
			get {
				if (id_isPlaying == IntPtr.Zero)
					id_isPlaying = JNIEnv.GetMethodID (class_ref, "isPlaying", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isPlaying);
			}
		}

		static Delegate cb_bytesLoaded;
#pragma warning disable 0169
		static Delegate GetBytesLoadedHandler ()
		{
			if (cb_bytesLoaded == null)
				cb_bytesLoaded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_BytesLoaded);
			return cb_bytesLoaded;
		}

		static long n_BytesLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BytesLoaded ();
		}
#pragma warning restore 0169

		IntPtr id_bytesLoaded;
		public long BytesLoaded ()
		{
			if (id_bytesLoaded == IntPtr.Zero)
				id_bytesLoaded = JNIEnv.GetMethodID (class_ref, "bytesLoaded", "()J");
			// The ()J signature is a Java long, which matches the C# long returned here.
			return JNIEnv.CallLongMethod (Handle, id_bytesLoaded);
		}

		static Delegate cb_droppedFrames;
#pragma warning disable 0169
		static Delegate GetDroppedFramesHandler ()
		{
			if (cb_droppedFrames == null)
				cb_droppedFrames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DroppedFrames);
			return cb_droppedFrames;
		}

		static int n_DroppedFrames (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DroppedFrames ();
		}
#pragma warning restore 0169

		IntPtr id_droppedFrames;
		public int DroppedFrames ()
		{
			if (id_droppedFrames == IntPtr.Zero)
				id_droppedFrames = JNIEnv.GetMethodID (class_ref, "droppedFrames", "()I");
			return JNIEnv.CallIntMethod (Handle, id_droppedFrames);
		}

		static Delegate cb_playBackRate;
#pragma warning disable 0169
		static Delegate GetPlayBackRateHandler ()
		{
			if (cb_playBackRate == null)
				cb_playBackRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_PlayBackRate);
			return cb_playBackRate;
		}

		static float n_PlayBackRate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PlayBackRate ();
		}
#pragma warning restore 0169

		IntPtr id_playBackRate;
		public float PlayBackRate ()
		{
			if (id_playBackRate == IntPtr.Zero)
				id_playBackRate = JNIEnv.GetMethodID (class_ref, "playBackRate", "()F");
			return JNIEnv.CallFloatMethod (Handle, id_playBackRate);
		}

		static Delegate cb_serverIP;
#pragma warning disable 0169
		static Delegate GetServerIPHandler ()
		{
			if (cb_serverIP == null)
				cb_serverIP = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ServerIP);
			return cb_serverIP;
		}

		static IntPtr n_ServerIP (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A C# string cannot cross JNI as is, so NewString converts the result into a Java
			// string reference for the caller.
			return JNIEnv.NewString (__this.ServerIP ());
		}
#pragma warning restore 0169

		IntPtr id_serverIP;
		public unsafe string ServerIP ()
		{
			if (id_serverIP == IntPtr.Zero)
				id_serverIP = JNIEnv.GetMethodID (class_ref, "serverIP", "()Ljava/lang/String;");
			// CallObjectMethod yields a local reference to a Java string; GetString converts it to
			// a C# string and, because of TransferLocalRef, releases that reference.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_serverIP), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_streamHeadPosition;
#pragma warning disable 0169
		static Delegate GetStreamHeadPositionHandler ()
		{
			if (cb_streamHeadPosition == null)
				cb_streamHeadPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_StreamHeadPosition);
			return cb_streamHeadPosition;
		}

		static float n_StreamHeadPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StreamHeadPosition ();
		}
#pragma warning restore 0169

		IntPtr id_streamHeadPosition;
		public float StreamHeadPosition ()
		{
			if (id_streamHeadPosition == IntPtr.Zero)
				id_streamHeadPosition = JNIEnv.GetMethodID (class_ref, "streamHeadPosition", "()F");
			return JNIEnv.CallFloatMethod (Handle, id_streamHeadPosition);
		}

		static Delegate cb_streamLength;
#pragma warning disable 0169
		static Delegate GetStreamLengthHandler ()
		{
			if (cb_streamLength == null)
				cb_streamLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_StreamLength);
			return cb_streamLength;
		}

		static float n_StreamLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StreamLength ();
		}
#pragma warning restore 0169

		IntPtr id_streamLength;
		public float StreamLength ()
		{
			if (id_streamLength == IntPtr.Zero)
				id_streamLength = JNIEnv.GetMethodID (class_ref, "streamLength", "()F");
			return JNIEnv.CallFloatMethod (Handle, id_streamLength);
		}

		static Delegate cb_streamURL;
#pragma warning disable 0169
		static Delegate GetStreamURLHandler ()
		{
			if (cb_streamURL == null)
				cb_streamURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StreamURL);
			return cb_streamURL;
		}

		static IntPtr n_StreamURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Strings are converted the same way as in n_ServerIP.
			return JNIEnv.NewString (__this.StreamURL ());
		}
#pragma warning restore 0169

		IntPtr id_streamURL;
		public unsafe string StreamURL ()
		{
			if (id_streamURL == IntPtr.Zero)
				id_streamURL = JNIEnv.GetMethodID (class_ref, "streamURL", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_streamURL), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_videoSize;
#pragma warning disable 0169
		static Delegate GetVideoSizeHandler ()
		{
			if (cb_videoSize == null)
				cb_videoSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_VideoSize);
			return cb_videoSize;
		}

		static IntPtr n_VideoSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.VideoSize ());
		}
#pragma warning restore 0169

		IntPtr id_videoSize;
		public unsafe string VideoSize ()
		{
			if (id_videoSize == IntPtr.Zero)
				id_videoSize = JNIEnv.GetMethodID (class_ref, "videoSize", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_videoSize), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_viewSize;
#pragma warning disable 0169
		static Delegate GetViewSizeHandler ()
		{
			if (cb_viewSize == null)
				cb_viewSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ViewSize);
			return cb_viewSize;
		}

		static IntPtr n_ViewSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ViewSize ());
		}
#pragma warning restore 0169

		IntPtr id_viewSize;
		public unsafe string ViewSize ()
		{
			if (id_viewSize == IntPtr.Zero)
				id_viewSize = JNIEnv.GetMethodID (class_ref, "viewSize", "()Ljava/lang/String;");
			// As with the other string members, each call makes a fresh Java call; nothing is
			// cached on the C# side except the method ID.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_viewSize), JniHandleOwnership.TransferLocalRef);
		}
	}

}
