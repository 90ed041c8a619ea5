/*
 * Connects a Java analytics plugin class to managed code through JNI, with calls going in both
 * directions. Outgoing calls such as HandlePlay look up a Java method ID once, cache it, and then
 * invoke the Java method on the object's Handle. Incoming calls from Java land in static n_*
 * callbacks, which are handed out by lazily cached Get*Handler delegates; each callback finds the
 * managed peer for the Java reference, converts the arguments and calls the managed method. The
 * PluginEvent event sits on top of the Java listener setter: a Java-visible implementor collects
 * managed handlers, is installed through SetPluginEventListener on first subscription and is
 * cleared with null after the last handler is removed. Method IDs, callback delegates and the
 * class reference are static, so every instance shares them, and each is filled on first use.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
namespace Com.Lorvetec.Android.Analytics {
	[global::Android.Runtime.RegisterAttribute ("com/lorvetec/android/analytics/AnalyticsPlugin", DoNotGenerateAcw=true)]
	public partial class AnalyticsPlugin : global::Java.Lang.Object, global::Java.Lang.IRunnable {
		/// <summary>
		/// Holds the JNI class reference once class_ref has resolved it. It stays zero until then,
		/// and FindClass writes the result here through its ref argument.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every instance call and static call reaches the Java class through this property.
		/// FindClass only searches while the cached handle is zero, so later reads return the
		/// stored reference without another lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/lorvetec/android/analytics/AnalyticsPlugin", ref java_class_handle);
			}
		}

		/// <summary>
		/// The call helpers use this together with ThresholdType. When the runtime type is a
		/// managed subclass, they invoke this class's Java method non-virtually, so Java's own
		/// implementation runs instead of dispatching back into a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each call helper compares GetType() against this exact type. Any managed subclass fails
		/// the equality test, and that is what selects the non-virtual call path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AnalyticsPlugin); }
		}

		/// <summary>
		/// The runtime calls this when it needs a managed wrapper for a Java object that already
		/// exists. transfer decides whether the wrapper takes over javaReference or leaves it with
		/// the caller.
		/// </summary>
		protected AnalyticsPlugin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI constructor IDs, one for each Java constructor signature spelled out in the
		/// field names. Each stays zero until it is looked up.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_Ljava_lang_String_;
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_;

		/// <summary>
		/// Weak link to the listener implementor that the PluginEvent accessors installed. Because
		/// it is weak, this field alone does not keep the implementor alive, and the add accessor
		/// builds a new implementor once the target has been collected.
		/// </summary>
		WeakReference weak_implementor_SetPluginEventListener;

		/// <summary>
		/// Holds the native-callable delegate for Java's debug(String). It is built once and then
		/// handed out on every registration.
		/// </summary>
		static Delegate cb_debug_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate only on the first request. Repeated registrations therefore
		/// get the same instance, and the static field keeps it reachable so it is not collected
		/// while Java can still call through it.
		/// </summary>
		static Delegate GetDebug_Ljava_lang_String_Handler ()
		{
			if (cb_debug_Ljava_lang_String_ == null)
				cb_debug_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Debug_Ljava_lang_String_);
			return cb_debug_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's debug(String) enters managed code here. The method looks up the managed peer for
		/// native__this, turns the Java string reference into a managed string, and forwards the
		/// call to Debug.
		/// </summary>
		static void n_Debug_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer means the lookup does not take ownership of native__this. The
			// reference belongs to the JNI call and must not be released by managed code.
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string reference is also left owned by Java; only its characters are read into a
			// managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Debug (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for debug(String). It stays zero until first looked up.
		/// </summary>
		static IntPtr id_debug_Ljava_lang_String_;

		/// <summary>
		/// Managed event form of the Java listener. Handlers receive this plugin as sender, because
		/// __CreateIPluginEventListenerImplementor builds the implementor with this.
		/// </summary>
		public event EventHandler<PluginEventEventArgs> PluginEvent {
			// On add, EventHelper reuses the implementor from the weak reference if it is still
			// alive. Otherwise it creates one with the factory and installs it on the Java side
			// through SetPluginEventListener. In both cases value is then appended to the
			// implementor's Handler.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener, global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListenerImplementor>(
				ref weak_implementor_SetPluginEventListener,
				__CreateIPluginEventListenerImplementor,
				SetPluginEventListener,
				(__h) => __h.Handler += value); }
			// On remove, value is detached from Handler. If __IsEmpty then reports that no
			// handlers remain, the Java listener is cleared with SetPluginEventListener(null), so
			// Java no longer calls into an implementor that has nothing to notify.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener, global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListenerImplementor>(
				ref weak_implementor_SetPluginEventListener,
				global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListenerImplementor.__IsEmpty,
				__v => SetPluginEventListener(null),
				(__h) => __h.Handler -= value); }
		}

		[global::Android.Runtime.RegisterAttribute ("com/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener", DoNotGenerateAcw=true)]
		internal partial class IPluginEventListenerInvoker : global::Java.Lang.Object, global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener {

			/// <summary>
			/// Global reference to the wrapped object's actual Java class. The constructor takes it
			/// and Dispose releases it, and ThresholdClass returns it for this wrapper.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object for a Java listener reference. transfer decides whether
			/// that object takes ownership of handle.
			/// </summary>
			public static global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener> (handle, transfer);
			}

			/// <summary>
			/// This runs inside the base(...) argument list, so a handle that is not a
			/// PluginEventListener is rejected before any wrapper exists. For example, a plain
			/// java.lang.Object handle throws InvalidCastException, and the message names both its
			/// real class and the listener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.android.analytics.AnalyticsPlugin.PluginEventListener"));
				// The handle passes through unchanged when the check succeeds.
				return handle;
			}

			/// <summary>
			/// Releases the class global reference before the base class releases the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field makes a second Dispose skip DeleteGlobalRef, so the same
				// reference is never deleted twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Wraps a Java object that implements the listener interface but has no managed peer
			/// of its own.
			/// </summary>
			public IPluginEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only during the current
				// JNI frame. It is promoted to a global reference so it can live as long as the
				// wrapper, and the local reference is freed at once so local reference slots do
				// not pile up.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached callback for the listener's event(PluginEvent, String). The Register
			/// attribute on IPluginEventListener.Event names the getter below, so any managed
			/// implementation exposed to Java receives its event calls through this path.
			/// </summary>
			static Delegate cb_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_;
		#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate with the shape (env, this, event, string) on first use and
			/// reuses it afterwards.
			/// </summary>
			static Delegate GetEvent_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_Handler ()
			{
				if (cb_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ == null)
					cb_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_);
				return cb_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_;
			}

			/// <summary>
			/// Resolves the managed listener behind native__this, wraps the PluginEvent reference
			/// and reads the String, then calls Event. None of Java's references are taken over.
			/// </summary>
			static void n_Event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject returns the managed PluginEvent peer for native_p0. The reference
				// itself is left owned by the Java caller.
				global::Com.Lorvetec.Android.Analytics.PluginEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.PluginEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.Event (p0, p1);
			}
		#pragma warning restore 0169

			/// <summary>
			/// Set when the invoker type is first initialized, and used by Validate to check every
			/// incoming handle.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener");
			/// <summary>
			/// Per-instance slot for the event method ID; it is zero when the invoker is
			/// constructed.
			/// </summary>
			IntPtr id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_;

			/// <summary>
			/// Unlike the outer class, this returns the per-instance reference to the object's
			/// actual Java class, taken in the constructor.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IPluginEventListenerInvoker); }
			}
		}

		/// <summary>
		/// Managed implementation of the Java listener. It has its own Java peer class, named in
		/// the Register attribute, so Java code can hold it and call event on it.
		/// </summary>
		[Register ("mono/com/lorvetec/android/analytics/AnalyticsPlugin_PluginEventListenerImplementor")]
		internal sealed class IPluginEventListenerImplementor : global::Java.Lang.Object, global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener {
			/// <summary>
			/// The sender reported to every handler. The plugin's factory passes the owning
			/// AnalyticsPlugin.
			/// </summary>
			object sender;

			/// <summary>
			/// Multicast delegate holding all subscribed PluginEvent handlers. The event accessors
			/// add to it and remove from it, and null means there are no subscribers.
			/// </summary>
			public EventHandler<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.PluginEventEventArgs> Handler;

			/// <summary>
			/// Creates the Java peer in two steps. StartCreateInstance yields a local reference to
			/// a new instance of the registered Java class for the "()V" constructor, and
			/// TransferLocalRef hands that reference to the base class. FinishCreateInstance then
			/// completes construction on Handle.
			/// </summary>
			public IPluginEventListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/lorvetec/android/analytics/AnalyticsPlugin_PluginEventListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Set only after the Java peer exists; Event reads it each time it raises Handler.
				this.sender = sender;
			}

			/// <summary>
			/// Java calls this through the listener interface. It packs both arguments into a new
			/// PluginEventEventArgs and raises Handler with the stored sender.
			/// </summary>
			public void Event (global::Com.Lorvetec.Android.Analytics.PluginEvent p0, string p1)
			{
				// Copied into a local first, so a handler removed between the null test and the
				// invocation cannot leave a null delegate to call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.PluginEventEventArgs (p0, p1));
			}

			/// <summary>
			/// The event's remove accessor calls this. It returns true once every handler has been
			/// removed, and that result triggers clearing the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IPluginEventListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Event data for PluginEvent. A new instance is made for each raised event and holds the
		/// Java event object and string exactly as Event received them.
		/// </summary>
		public class PluginEventEventArgs : global::System.EventArgs {
			public PluginEventEventArgs (global::Com.Lorvetec.Android.Analytics.PluginEvent p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			global::Com.Lorvetec.Android.Analytics.PluginEvent p0;
			string p1;
		}

		/// <summary>
		/// Maps the Java listener interface to this managed interface and names
		/// IPluginEventListenerInvoker as the wrapper to use when Java hands over an implementing
		/// object that has no managed peer.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener", "", "Com.Lorvetec.Android.Analytics.AnalyticsPlugin/IPluginEventListenerInvoker")]
		public interface IPluginEventListener : IJavaObject {

			/// <summary>
			/// The third Register argument names the handler getter and the type that holds it.
			/// That is how a managed class implementing this interface is bound to Java's
			/// event(PluginEvent, String).
			/// </summary>
			[Register ("event", "(Lcom/lorvetec/android/analytics/PluginEvent;Ljava/lang/String;)V", "GetEvent_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_Handler:Com.Lorvetec.Android.Analytics.AnalyticsPlugin/IPluginEventListenerInvoker, BelneLor")]
			void Event (global::Com.Lorvetec.Android.Analytics.PluginEvent p0, string p1);

		}
		/// <summary>
		/// Cached method ID for handleAdComplete()V, zero until the first call.
		/// </summary>
		static IntPtr id_handleAdComplete;
		static Delegate cb_handleAdComplete;
#pragma warning disable 0169
		/// <summary>
		/// Returns the single delegate Java uses to call back into HandleAdComplete. Its shape is
		/// (env, this) because the Java method takes no arguments.
		/// </summary>
		static Delegate GetHandleAdCompleteHandler ()
		{
			if (cb_handleAdComplete == null)
				cb_handleAdComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdComplete);
			return cb_handleAdComplete;
		}

		/// <summary>
		/// Java's handleAdComplete enters managed code here; the managed override is reached
		/// through the virtual HandleAdComplete.
		/// </summary>
		static void n_HandleAdComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleAdComplete on this object. The method ID is looked up on the first
		/// call, before the dispatch branch.
		/// </summary>
		[Register ("handleAdComplete", "()V", "GetHandleAdCompleteHandler")]
		public virtual unsafe void HandleAdComplete ()
		{
			if (id_handleAdComplete == IntPtr.Zero)
				id_handleAdComplete = JNIEnv.GetMethodID (class_ref, "handleAdComplete", "()V");
			try {

				// For an exact AnalyticsPlugin, a virtual call lets any Java-side override run.
				// For a managed subclass, a virtual call would reach the subclass's Java peer, go
				// back into the managed override, and loop forever if that override calls base. So
				// Java's AnalyticsPlugin implementation is called non-virtually instead. That
				// branch resolves its method ID against ThresholdClass on every call rather than
				// using the cache.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdComplete);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdComplete", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleAdEnd(int).
		/// </summary>
		static IntPtr id_handleAdEnd_I;
		static Delegate cb_handleAdEnd_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape (env, this, int) carries the Java int by value, so no reference
		/// handling is needed.
		/// </summary>
		static Delegate GetHandleAdEnd_IHandler ()
		{
			if (cb_handleAdEnd_I == null)
				cb_handleAdEnd_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_HandleAdEnd_I);
			return cb_handleAdEnd_I;
		}

		/// <summary>
		/// Forwards the int unchanged to the managed HandleAdEnd.
		/// </summary>
		static void n_HandleAdEnd_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdEnd (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleAdError(HashMap).
		/// </summary>
		static IntPtr id_handleAdError_Ljava_util_HashMap_;
		static Delegate cb_handleAdError_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetHandleAdError_Ljava_util_HashMap_Handler ()
		{
			if (cb_handleAdError_Ljava_util_HashMap_ == null)
				cb_handleAdError_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleAdError_Ljava_util_HashMap_);
			return cb_handleAdError_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Java's handleAdError(HashMap) enters managed code here; the map is converted before
		/// HandleAdError is called.
		/// </summary>
		static void n_HandleAdError_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle presents the Java HashMap as IDictionary<string, string>.
			// DoNotTransfer leaves the map reference with the Java caller.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleAdFirstQuartile()V.
		/// </summary>
		static IntPtr id_handleAdFirstQuartile;
		static Delegate cb_handleAdFirstQuartile;
#pragma warning disable 0169
		/// <summary>
		/// Built once and then reused; the static field keeps the delegate reachable while Java
		/// holds it.
		/// </summary>
		static Delegate GetHandleAdFirstQuartileHandler ()
		{
			if (cb_handleAdFirstQuartile == null)
				cb_handleAdFirstQuartile = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdFirstQuartile);
			return cb_handleAdFirstQuartile;
		}

		/// <summary>
		/// Resolves the peer without owning native__this, then calls the virtual
		/// HandleAdFirstQuartile.
		/// </summary>
		static void n_HandleAdFirstQuartile (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdFirstQuartile ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same dispatch as HandleAdComplete: a virtual call for the exact type, and a non-virtual
		/// call of the Java base method for managed subclasses.
		/// </summary>
		[Register ("handleAdFirstQuartile", "()V", "GetHandleAdFirstQuartileHandler")]
		public virtual unsafe void HandleAdFirstQuartile ()
		{
			if (id_handleAdFirstQuartile == IntPtr.Zero)
				id_handleAdFirstQuartile = JNIEnv.GetMethodID (class_ref, "handleAdFirstQuartile", "()V");
			try {

				// A managed subclass fails this equality test and takes the non-virtual branch,
				// which keeps a base call from recursing.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdFirstQuartile);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdFirstQuartile", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleAdLoaded(HashMap).
		/// </summary>
		static IntPtr id_handleAdLoaded_Ljava_util_HashMap_;
		static Delegate cb_handleAdLoaded_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetHandleAdLoaded_Ljava_util_HashMap_Handler ()
		{
			if (cb_handleAdLoaded_Ljava_util_HashMap_ == null)
				cb_handleAdLoaded_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleAdLoaded_Ljava_util_HashMap_);
			return cb_handleAdLoaded_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Java's handleAdLoaded enters managed code here.
		/// </summary>
		static void n_HandleAdLoaded_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java map is presented as IDictionary<string, string>, and Java keeps ownership
			// of the map reference.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdLoaded (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleAdMidPoint()V.
		/// </summary>
		static IntPtr id_handleAdMidPoint;
		static Delegate cb_handleAdMidPoint;
#pragma warning disable 0169
		static Delegate GetHandleAdMidPointHandler ()
		{
			if (cb_handleAdMidPoint == null)
				cb_handleAdMidPoint = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdMidPoint);
			return cb_handleAdMidPoint;
		}

		/// <summary>
		/// Resolves the peer and calls the virtual HandleAdMidPoint, so a managed override runs.
		/// </summary>
		static void n_HandleAdMidPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdMidPoint ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleAdMidPoint, looking up the method ID on the first call.
		/// </summary>
		[Register ("handleAdMidPoint", "()V", "GetHandleAdMidPointHandler")]
		public virtual unsafe void HandleAdMidPoint ()
		{
			if (id_handleAdMidPoint == IntPtr.Zero)
				id_handleAdMidPoint = JNIEnv.GetMethodID (class_ref, "handleAdMidPoint", "()V");
			try {

				// Exact type: virtual Java call. Subclass: non-virtual call of the AnalyticsPlugin
				// implementation.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdMidPoint);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdMidPoint", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleAdStarted()V.
		/// </summary>
		static IntPtr id_handleAdStarted;
		static Delegate cb_handleAdStarted;
#pragma warning disable 0169
		static Delegate GetHandleAdStartedHandler ()
		{
			if (cb_handleAdStarted == null)
				cb_handleAdStarted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdStarted);
			return cb_handleAdStarted;
		}

		/// <summary>
		/// Java's handleAdStarted enters managed code here.
		/// </summary>
		static void n_HandleAdStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdStarted ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleAdStarted, using the same exact-type check as the other forwarding
		/// methods.
		/// </summary>
		[Register ("handleAdStarted", "()V", "GetHandleAdStartedHandler")]
		public virtual unsafe void HandleAdStarted ()
		{
			if (id_handleAdStarted == IntPtr.Zero)
				id_handleAdStarted = JNIEnv.GetMethodID (class_ref, "handleAdStarted", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdStarted);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdStarted", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleAdStopped()V.
		/// </summary>
		static IntPtr id_handleAdStopped;
		static Delegate cb_handleAdStopped;
#pragma warning disable 0169
		static Delegate GetHandleAdStoppedHandler ()
		{
			if (cb_handleAdStopped == null)
				cb_handleAdStopped = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdStopped);
			return cb_handleAdStopped;
		}

		/// <summary>
		/// Forwards Java's handleAdStopped to the virtual HandleAdStopped.
		/// </summary>
		static void n_HandleAdStopped (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdStopped ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleAdStopped, caching the method ID after the first lookup.
		/// </summary>
		[Register ("handleAdStopped", "()V", "GetHandleAdStoppedHandler")]
		public virtual unsafe void HandleAdStopped ()
		{
			if (id_handleAdStopped == IntPtr.Zero)
				id_handleAdStopped = JNIEnv.GetMethodID (class_ref, "handleAdStopped", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdStopped);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdStopped", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleAdThirdQuartile()V.
		/// </summary>
		static IntPtr id_handleAdThirdQuartile;
		static Delegate cb_handleAdThirdQuartile;
#pragma warning disable 0169
		static Delegate GetHandleAdThirdQuartileHandler ()
		{
			if (cb_handleAdThirdQuartile == null)
				cb_handleAdThirdQuartile = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleAdThirdQuartile);
			return cb_handleAdThirdQuartile;
		}

		/// <summary>
		/// Forwards Java's handleAdThirdQuartile to the managed method.
		/// </summary>
		static void n_HandleAdThirdQuartile (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleAdThirdQuartile ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleAdThirdQuartile, choosing virtual or non-virtual dispatch from the
		/// runtime type.
		/// </summary>
		[Register ("handleAdThirdQuartile", "()V", "GetHandleAdThirdQuartileHandler")]
		public virtual unsafe void HandleAdThirdQuartile ()
		{
			if (id_handleAdThirdQuartile == IntPtr.Zero)
				id_handleAdThirdQuartile = JNIEnv.GetMethodID (class_ref, "handleAdThirdQuartile", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdThirdQuartile);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdThirdQuartile", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached static method ID for handleApplicationClose()V. It has no callback delegate
		/// because the method is static and cannot be overridden.
		/// </summary>
		static IntPtr id_handleApplicationClose;
		/// <summary>
		/// Static Java call: the ID comes from GetStaticMethodID and the call targets the class
		/// reference. No instance is needed, and there is no subclass dispatch to decide.
		/// </summary>
		[Register ("handleApplicationClose", "()V", "")]
		public static unsafe void HandleApplicationClose ()
		{
			if (id_handleApplicationClose == IntPtr.Zero)
				id_handleApplicationClose = JNIEnv.GetStaticMethodID (class_ref, "handleApplicationClose", "()V");
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_handleApplicationClose);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleBufferEnd()V.
		/// </summary>
		static IntPtr id_handleBufferEnd;
		static Delegate cb_handleBufferEnd;
#pragma warning disable 0169
		static Delegate GetHandleBufferEndHandler ()
		{
			if (cb_handleBufferEnd == null)
				cb_handleBufferEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleBufferEnd);
			return cb_handleBufferEnd;
		}

		/// <summary>
		/// Java's handleBufferEnd enters managed code here.
		/// </summary>
		static void n_HandleBufferEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleBufferEnd ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleBufferEnd, looking up the method ID once.
		/// </summary>
		[Register ("handleBufferEnd", "()V", "GetHandleBufferEndHandler")]
		public virtual unsafe void HandleBufferEnd ()
		{
			if (id_handleBufferEnd == IntPtr.Zero)
				id_handleBufferEnd = JNIEnv.GetMethodID (class_ref, "handleBufferEnd", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleBufferEnd);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleBufferEnd", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleBufferStart()V.
		/// </summary>
		static IntPtr id_handleBufferStart;
		static Delegate cb_handleBufferStart;
#pragma warning disable 0169
		static Delegate GetHandleBufferStartHandler ()
		{
			if (cb_handleBufferStart == null)
				cb_handleBufferStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleBufferStart);
			return cb_handleBufferStart;
		}

		/// <summary>
		/// Java's handleBufferStart enters managed code here.
		/// </summary>
		static void n_HandleBufferStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleBufferStart ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleBufferStart; a managed subclass gets the non-virtual Java base call.
		/// </summary>
		[Register ("handleBufferStart", "()V", "GetHandleBufferStartHandler")]
		public virtual unsafe void HandleBufferStart ()
		{
			if (id_handleBufferStart == IntPtr.Zero)
				id_handleBufferStart = JNIEnv.GetMethodID (class_ref, "handleBufferStart", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleBufferStart);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleBufferStart", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleEnterBackground()V.
		/// </summary>
		static IntPtr id_handleEnterBackground;
		static Delegate cb_handleEnterBackground;
#pragma warning disable 0169
		static Delegate GetHandleEnterBackgroundHandler ()
		{
			if (cb_handleEnterBackground == null)
				cb_handleEnterBackground = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleEnterBackground);
			return cb_handleEnterBackground;
		}

		/// <summary>
		/// Forwards Java's handleEnterBackground to the virtual managed method.
		/// </summary>
		static void n_HandleEnterBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleEnterBackground ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleEnterBackground with the usual exact-type dispatch.
		/// </summary>
		[Register ("handleEnterBackground", "()V", "GetHandleEnterBackgroundHandler")]
		public virtual unsafe void HandleEnterBackground ()
		{
			if (id_handleEnterBackground == IntPtr.Zero)
				id_handleEnterBackground = JNIEnv.GetMethodID (class_ref, "handleEnterBackground", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleEnterBackground);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleEnterBackground", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleError(String).
		/// </summary>
		static IntPtr id_handleError_Ljava_lang_String_;
		static Delegate cb_handleError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandleError_Ljava_lang_String_Handler ()
		{
			if (cb_handleError_Ljava_lang_String_ == null)
				cb_handleError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleError_Ljava_lang_String_);
			return cb_handleError_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java error string and calls HandleError. Java keeps ownership of the string
		/// reference.
		/// </summary>
		static void n_HandleError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleExitBackground()V.
		/// </summary>
		static IntPtr id_handleExitBackground;
		static Delegate cb_handleExitBackground;
#pragma warning disable 0169
		static Delegate GetHandleExitBackgroundHandler ()
		{
			if (cb_handleExitBackground == null)
				cb_handleExitBackground = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandleExitBackground);
			return cb_handleExitBackground;
		}

		/// <summary>
		/// Java's handleExitBackground enters managed code here.
		/// </summary>
		static void n_HandleExitBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleExitBackground ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handleExitBackground, caching the method ID.
		/// </summary>
		[Register ("handleExitBackground", "()V", "GetHandleExitBackgroundHandler")]
		public virtual unsafe void HandleExitBackground ()
		{
			if (id_handleExitBackground == IntPtr.Zero)
				id_handleExitBackground = JNIEnv.GetMethodID (class_ref, "handleExitBackground", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleExitBackground);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleExitBackground", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handleFullScreen(boolean).
		/// </summary>
		static IntPtr id_handleFullScreen_Z;
		static Delegate cb_handleFullScreen_Z;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes the Java boolean as a C# bool, shaped (env, this, bool).
		/// </summary>
		static Delegate GetHandleFullScreen_ZHandler ()
		{
			if (cb_handleFullScreen_Z == null)
				cb_handleFullScreen_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_HandleFullScreen_Z);
			return cb_handleFullScreen_Z;
		}

		/// <summary>
		/// Passes the flag straight through to HandleFullScreen.
		/// </summary>
		static void n_HandleFullScreen_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleFullScreen (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handlePause()V.
		/// </summary>
		static IntPtr id_handlePause;
		static Delegate cb_handlePause;
#pragma warning disable 0169
		static Delegate GetHandlePauseHandler ()
		{
			if (cb_handlePause == null)
				cb_handlePause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandlePause);
			return cb_handlePause;
		}

		/// <summary>
		/// Java's handlePause enters managed code here.
		/// </summary>
		static void n_HandlePause (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandlePause ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handlePause with the usual exact-type dispatch.
		/// </summary>
		[Register ("handlePause", "()V", "GetHandlePauseHandler")]
		public virtual unsafe void HandlePause ()
		{
			if (id_handlePause == IntPtr.Zero)
				id_handlePause = JNIEnv.GetMethodID (class_ref, "handlePause", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handlePause);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlePause", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handlePlay()V.
		/// </summary>
		static IntPtr id_handlePlay;
		static Delegate cb_handlePlay;
#pragma warning disable 0169
		static Delegate GetHandlePlayHandler ()
		{
			if (cb_handlePlay == null)
				cb_handlePlay = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HandlePlay);
			return cb_handlePlay;
		}

		/// <summary>
		/// Java's handlePlay enters managed code here.
		/// </summary>
		static void n_HandlePlay (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandlePlay ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's handlePlay; the method ID is looked up on the first call only.
		/// </summary>
		[Register ("handlePlay", "()V", "GetHandlePlayHandler")]
		public virtual unsafe void HandlePlay ()
		{
			if (id_handlePlay == IntPtr.Zero)
				id_handlePlay = JNIEnv.GetMethodID (class_ref, "handlePlay", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handlePlay);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlePlay", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for handlePlayEnd(String).
		/// </summary>
		static IntPtr id_handlePlayEnd_Ljava_lang_String_;
		static Delegate cb_handlePlayEnd_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandlePlayEnd_Ljava_lang_String_Handler ()
		{
			if (cb_handlePlayEnd_Ljava_lang_String_ == null)
				cb_handlePlayEnd_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandlePlayEnd_Ljava_lang_String_);
			return cb_handlePlayEnd_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string without taking its reference and calls HandlePlayEnd.
		/// </summary>
		static void n_HandlePlayEnd_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandlePlayEnd (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handlePlayEndWithPostRoll(String).
		/// </summary>
		static IntPtr id_handlePlayEndWithPostRoll_Ljava_lang_String_;
		static Delegate cb_handlePlayEndWithPostRoll_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandlePlayEndWithPostRoll_Ljava_lang_String_Handler ()
		{
			if (cb_handlePlayEndWithPostRoll_Ljava_lang_String_ == null)
				cb_handlePlayEndWithPostRoll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandlePlayEndWithPostRoll_Ljava_lang_String_);
			return cb_handlePlayEndWithPostRoll_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string and calls HandlePlayEndWithPostRoll.
		/// </summary>
		static void n_HandlePlayEndWithPostRoll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandlePlayEndWithPostRoll (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleResume(boolean).
		/// </summary>
		static IntPtr id_handleResume_Z;
		static Delegate cb_handleResume_Z;
#pragma warning disable 0169
		static Delegate GetHandleResume_ZHandler ()
		{
			if (cb_handleResume_Z == null)
				cb_handleResume_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_HandleResume_Z);
			return cb_handleResume_Z;
		}

		/// <summary>
		/// Passes the flag unchanged to HandleResume.
		/// </summary>
		static void n_HandleResume_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleResume (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSeekEnd(float). The float arrives by value.
		/// </summary>
		static IntPtr id_handleSeekEnd_F;
		static Delegate cb_handleSeekEnd_F;
#pragma warning disable 0169
		static Delegate GetHandleSeekEnd_FHandler ()
		{
			if (cb_handleSeekEnd_F == null)
				cb_handleSeekEnd_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_HandleSeekEnd_F);
			return cb_handleSeekEnd_F;
		}

		/// <summary>
		/// Forwards the float position value unchanged to HandleSeekEnd.
		/// </summary>
		static void n_HandleSeekEnd_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleSeekEnd (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSeekStart(float).
		/// </summary>
		static IntPtr id_handleSeekStart_F;
		static Delegate cb_handleSeekStart_F;
#pragma warning disable 0169
		static Delegate GetHandleSeekStart_FHandler ()
		{
			if (cb_handleSeekStart_F == null)
				cb_handleSeekStart_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_HandleSeekStart_F);
			return cb_handleSeekStart_F;
		}

		/// <summary>
		/// Forwards the float value unchanged to HandleSeekStart.
		/// </summary>
		static void n_HandleSeekStart_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleSeekStart (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// First of three handleSessionInit overloads. Each signature has its own ID and delegate,
		/// because JNI identifies methods by name plus signature.
		/// </summary>
		static IntPtr id_handleSessionInit_Z;
		static Delegate cb_handleSessionInit_Z;
#pragma warning disable 0169
		static Delegate GetHandleSessionInit_ZHandler ()
		{
			if (cb_handleSessionInit_Z == null)
				cb_handleSessionInit_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_HandleSessionInit_Z);
			return cb_handleSessionInit_Z;
		}

		/// <summary>
		/// Overload taking only a boolean; the managed overload is chosen by parameter types.
		/// </summary>
		static void n_HandleSessionInit_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleSessionInit (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSessionInit(PluginCallBacks).
		/// </summary>
		static IntPtr id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_;
		static Delegate cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_;
#pragma warning disable 0169
		static Delegate GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler ()
		{
			if (cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ == null)
				cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_);
			return cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_;
		}

		/// <summary>
		/// Resolves the callbacks object and forwards it to the single-argument HandleSessionInit
		/// overload.
		/// </summary>
		static void n_HandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the existing managed peer or a wrapper for the Java object. The
			// reference stays owned by Java.
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleSessionInit (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSessionInit(PluginCallBacks, boolean).
		/// </summary>
		static IntPtr id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z;
		static Delegate cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape (env, this, callbacks, bool) matches the two-argument Java signature.
		/// </summary>
		static Delegate GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ZHandler ()
		{
			if (cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z == null)
				cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_HandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z);
			return cb_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z;
		}

		/// <summary>
		/// Converts the callbacks reference, passes the flag through, and calls the two-argument
		/// overload.
		/// </summary>
		static void n_HandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HandleSessionInit (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSwitchRequested(int).
		/// </summary>
		static IntPtr id_handleSwitchRequested_I;
		static Delegate cb_handleSwitchRequested_I;
#pragma warning disable 0169
		static Delegate GetHandleSwitchRequested_IHandler ()
		{
			if (cb_handleSwitchRequested_I == null)
				cb_handleSwitchRequested_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_HandleSwitchRequested_I);
			return cb_handleSwitchRequested_I;
		}

		/// <summary>
		/// Forwards the int unchanged to HandleSwitchRequested.
		/// </summary>
		static void n_HandleSwitchRequested_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleSwitchRequested (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for handleSwitchedTo(int).
		/// </summary>
		static IntPtr id_handleSwitchedTo_I;
		static Delegate cb_handleSwitchedTo_I;
#pragma warning disable 0169
		static Delegate GetHandleSwitchedTo_IHandler ()
		{
			if (cb_handleSwitchedTo_I == null)
				cb_handleSwitchedTo_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_HandleSwitchedTo_I);
			return cb_handleSwitchedTo_I;
		}

		/// <summary>
		/// Forwards the int unchanged to HandleSwitchedTo.
		/// </summary>
		static void n_HandleSwitchedTo_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleSwitchedTo (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback for printDebug(int). Unlike the others it returns a value, so its delegate is a
		/// Func whose IntPtr result goes back to Java.
		/// </summary>
		static Delegate cb_printDebug_I;
#pragma warning disable 0169
		static Delegate GetPrintDebug_IHandler ()
		{
			if (cb_printDebug_I == null)
				cb_printDebug_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_PrintDebug_I);
			return cb_printDebug_I;
		}

		/// <summary>
		/// Calls PrintDebug, then NewString builds a Java string from the result. That new
		/// reference is what the Java caller receives.
		/// </summary>
		static IntPtr n_PrintDebug_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PrintDebug (p0));
		}
#pragma warning restore 0169

		static IntPtr id_printDebug_I;
		/// <summary>
		/// Cached ID and callback for run(), which comes from the Java IRunnable interface.
		/// </summary>
		static IntPtr id_run;
		static Delegate cb_run;
#pragma warning disable 0169
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
			return cb_run;
		}

		/// <summary>
		/// Java's run enters managed code here, so a managed override of Run executes when Java
		/// runs this object as a Runnable.
		/// </summary>
		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Run ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Implements IRunnable, so the plugin can be handed to any Java API that accepts a
		/// Runnable. It uses the same exact-type dispatch as the other forwarding methods.
		/// </summary>
		[Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached ID and callback for setContext(Context).
		/// </summary>
		static IntPtr id_setContext_Landroid_content_Context_;
		static Delegate cb_setContext_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetSetContext_Landroid_content_Context_Handler ()
		{
			if (cb_setContext_Landroid_content_Context_ == null)
				cb_setContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContext_Landroid_content_Context_);
			return cb_setContext_Landroid_content_Context_;
		}

		/// <summary>
		/// Resolves the Android Context peer without owning its reference and calls SetContext.
		/// </summary>
		static void n_SetContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetContext (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for setData(String, String).
		/// </summary>
		static IntPtr id_setData_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_setData_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetData_Ljava_lang_String_Ljava_lang_String_);
			return cb_setData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads both Java strings, leaving their references with Java, and passes them to SetData
		/// in the same order.
		/// </summary>
		static void n_SetData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetData (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for setPluginCallBack(PluginCallBacks).
		/// </summary>
		static IntPtr id_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_;
		static Delegate cb_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_;
#pragma warning disable 0169
		static Delegate GetSetPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler ()
		{
			if (cb_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_ == null)
				cb_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_);
			return cb_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_;
		}

		/// <summary>
		/// Resolves the callbacks object and calls SetPluginCallBack.
		/// </summary>
		static void n_SetPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.IPluginCallBacks> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPluginCallBack (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID and callback for setPluginEventListener(PluginEventListener). The PluginEvent
		/// accessors also call the managed SetPluginEventListener directly.
		/// </summary>
		static IntPtr id_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_;
		static Delegate cb_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_;
#pragma warning disable 0169
		static Delegate GetSetPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_Handler ()
		{
			if (cb_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_ == null)
				cb_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_);
			return cb_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_;
		}

		/// <summary>
		/// Java's setPluginEventListener enters managed code here.
		/// </summary>
		static void n_SetPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// If the Java listener has no managed peer, the interface's Register attribute makes
			// GetObject wrap it in IPluginEventListenerInvoker.
			global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPluginEventListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method IDs for the two viewer-id setters. Both stay zero until looked up.
		/// </summary>
		static IntPtr id_setViewerDiagnosticsId_Ljava_lang_String_;
		static IntPtr id_setViewerId_Ljava_lang_String_;

		/// <summary>
		/// Factory the PluginEvent add accessor uses when no live implementor exists. Passing this
		/// makes the plugin the sender that every handler receives.
		/// </summary>
		private IPluginEventListenerImplementor __CreateIPluginEventListenerImplementor ()
		{
			return new IPluginEventListenerImplementor (this);
		}
	}
}
