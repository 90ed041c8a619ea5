using System;
using Android.Runtime;
namespace Com.Lorvetec.Android.Analytics {

	// The members of the binding that its generated part lacks.
	public partial class AnalyticsPlugin {

		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public AnalyticsPlugin (global::Android.Content.Context p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue[] __args = new JValue [] { new JValue (p0), new JValue (native_p1) };
				if (GetType () != typeof (AnalyticsPlugin)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Ljava/lang/String;)V", __args);
					return;
				}
				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		void CallVoid (ref IntPtr id, string name, string signature, params JValue[] __args)
		{
			if (id == IntPtr.Zero)
				id = JNIEnv.GetMethodID (class_ref, name, signature);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, name, signature), __args);
		}

		void CallVoid (ref IntPtr id, string name, string signature, params string[] p)
		{
			IntPtr[] native_p = Array.ConvertAll (p, JNIEnv.NewString);
			try {
				CallVoid (ref id, name, signature, Array.ConvertAll (native_p, native => new JValue (native)));
			} finally {
				Array.ForEach (native_p, JNIEnv.DeleteLocalRef);
			}
		}

		[Register ("setViewerId", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetViewerId (string p0)
		{
			if (id_setViewerId_Ljava_lang_String_ == IntPtr.Zero)
				id_setViewerId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setViewerId", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_setViewerId_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("printDebug", "(I)Ljava/lang/String;", "GetPrintDebug_IHandler")]
		public virtual unsafe string PrintDebug (int p0)
		{
			if (id_printDebug_I == IntPtr.Zero)
				id_printDebug_I = JNIEnv.GetMethodID (class_ref, "printDebug", "(I)Ljava/lang/String;");
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_printDebug_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (ThresholdClass, "printDebug", "(I)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("debug", "(Ljava/lang/String;)V", "GetDebug_Ljava_lang_String_Handler")]
		public virtual unsafe void Debug (string p0)
		{
			CallVoid (ref id_debug_Ljava_lang_String_, "debug", "(Ljava/lang/String;)V", p0);
		}

		[Register ("handleAdEnd", "(I)V", "GetHandleAdEnd_IHandler")]
		public virtual unsafe void HandleAdEnd (int p0)
		{
			CallVoid (ref id_handleAdEnd_I, "handleAdEnd", "(I)V", new JValue (p0));
		}

		[Register ("handleAdError", "(Ljava/util/HashMap;)V", "GetHandleAdError_Ljava_util_HashMap_Handler")]
		public virtual unsafe void HandleAdError (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				CallVoid (ref id_handleAdError_Ljava_util_HashMap_, "handleAdError", "(Ljava/util/HashMap;)V", new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleAdLoaded", "(Ljava/util/HashMap;)V", "GetHandleAdLoaded_Ljava_util_HashMap_Handler")]
		public virtual unsafe void HandleAdLoaded (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				CallVoid (ref id_handleAdLoaded_Ljava_util_HashMap_, "handleAdLoaded", "(Ljava/util/HashMap;)V", new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleError", "(Ljava/lang/String;)V", "GetHandleError_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleError (string p0)
		{
			CallVoid (ref id_handleError_Ljava_lang_String_, "handleError", "(Ljava/lang/String;)V", p0);
		}

		[Register ("handleFullScreen", "(Z)V", "GetHandleFullScreen_ZHandler")]
		public virtual unsafe void HandleFullScreen (bool p0)
		{
			CallVoid (ref id_handleFullScreen_Z, "handleFullScreen", "(Z)V", new JValue (p0));
		}

		[Register ("handlePlayEnd", "(Ljava/lang/String;)V", "GetHandlePlayEnd_Ljava_lang_String_Handler")]
		public virtual unsafe void HandlePlayEnd (string p0)
		{
			CallVoid (ref id_handlePlayEnd_Ljava_lang_String_, "handlePlayEnd", "(Ljava/lang/String;)V", p0);
		}

		[Register ("handlePlayEndWithPostRoll", "(Ljava/lang/String;)V", "GetHandlePlayEndWithPostRoll_Ljava_lang_String_Handler")]
		public virtual unsafe void HandlePlayEndWithPostRoll (string p0)
		{
			CallVoid (ref id_handlePlayEndWithPostRoll_Ljava_lang_String_, "handlePlayEndWithPostRoll", "(Ljava/lang/String;)V", p0);
		}

		[Register ("handleResume", "(Z)V", "GetHandleResume_ZHandler")]
		public virtual unsafe void HandleResume (bool p0)
		{
			CallVoid (ref id_handleResume_Z, "handleResume", "(Z)V", new JValue (p0));
		}

		[Register ("handleSeekEnd", "(F)V", "GetHandleSeekEnd_FHandler")]
		public virtual unsafe void HandleSeekEnd (float p0)
		{
			CallVoid (ref id_handleSeekEnd_F, "handleSeekEnd", "(F)V", new JValue (p0));
		}

		[Register ("handleSeekStart", "(F)V", "GetHandleSeekStart_FHandler")]
		public virtual unsafe void HandleSeekStart (float p0)
		{
			CallVoid (ref id_handleSeekStart_F, "handleSeekStart", "(F)V", new JValue (p0));
		}

		[Register ("handleSessionInit", "(Z)V", "GetHandleSessionInit_ZHandler")]
		public virtual unsafe void HandleSessionInit (bool p0)
		{
			CallVoid (ref id_handleSessionInit_Z, "handleSessionInit", "(Z)V", new JValue (p0));
		}

		[Register ("handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", "GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler")]
		public virtual unsafe void HandleSessionInit (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0)
		{
			CallVoid (ref id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", new JValue (p0));
		}

		[Register ("handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V", "GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ZHandler")]
		public virtual unsafe void HandleSessionInit (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0, bool p1)
		{
			CallVoid (ref id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V", new JValue (p0), new JValue (p1));
		}

		[Register ("handleSwitchRequested", "(I)V", "GetHandleSwitchRequested_IHandler")]
		public virtual unsafe void HandleSwitchRequested (int p0)
		{
			CallVoid (ref id_handleSwitchRequested_I, "handleSwitchRequested", "(I)V", new JValue (p0));
		}

		[Register ("handleSwitchedTo", "(I)V", "GetHandleSwitchedTo_IHandler")]
		public virtual unsafe void HandleSwitchedTo (int p0)
		{
			CallVoid (ref id_handleSwitchedTo_I, "handleSwitchedTo", "(I)V", new JValue (p0));
		}

		[Register ("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
		public virtual unsafe void SetContext (global::Android.Content.Context p0)
		{
			CallVoid (ref id_setContext_Landroid_content_Context_, "setContext", "(Landroid/content/Context;)V", new JValue (p0));
		}

		[Register ("setData", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetData_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetData (string p0, string p1)
		{
			CallVoid (ref id_setData_Ljava_lang_String_Ljava_lang_String_, "setData", "(Ljava/lang/String;Ljava/lang/String;)V", p0, p1);
		}

		[Register ("setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", "GetSetPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler")]
		public virtual unsafe void SetPluginCallBack (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0)
		{
			CallVoid (ref id_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_, "setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", new JValue (p0));
		}

		[Register ("setPluginEventListener", "(Lcom/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener;)V", "GetSetPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_Handler")]
		public virtual unsafe void SetPluginEventListener (global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener p0)
		{
			CallVoid (ref id_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_, "setPluginEventListener", "(Lcom/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener;)V", new JValue (p0));
		}
		internal partial class IPluginEventListenerInvoker {

			public unsafe void Event (global::Com.Lorvetec.Android.Analytics.PluginEvent p0, string p1)
			{
				if (id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ == IntPtr.Zero)
					id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "event", "(Lcom/lorvetec/android/analytics/PluginEvent;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JNIEnv.CallVoidMethod (Handle, id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}
	}
}
