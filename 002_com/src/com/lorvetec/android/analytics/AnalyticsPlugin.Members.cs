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

		[Register ("setViewerId", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetViewerId (string p0)
		{
			if (id_setViewerId_Ljava_lang_String_ == IntPtr.Zero)
				id_setViewerId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setViewerId", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setViewerId_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("printDebug", "(I)Ljava/lang/String;", "GetPrintDebug_IHandler")]
		public virtual unsafe string PrintDebug (int p0)
		{
			if (id_printDebug_I == IntPtr.Zero)
				id_printDebug_I = JNIEnv.GetMethodID (class_ref, "printDebug", "(I)Ljava/lang/String;");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_printDebug_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printDebug", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("debug", "(Ljava/lang/String;)V", "GetDebug_Ljava_lang_String_Handler")]
		public virtual unsafe void Debug (string p0)
		{
			if (id_debug_Ljava_lang_String_ == IntPtr.Zero)
				id_debug_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "debug", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_debug_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "debug", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleAdEnd", "(I)V", "GetHandleAdEnd_IHandler")]
		public virtual unsafe void HandleAdEnd (int p0)
		{
			if (id_handleAdEnd_I == IntPtr.Zero)
				id_handleAdEnd_I = JNIEnv.GetMethodID (class_ref, "handleAdEnd", "(I)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdEnd_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdEnd", "(I)V"), __args);
			} finally {
			}
		}

		[Register ("handleAdError", "(Ljava/util/HashMap;)V", "GetHandleAdError_Ljava_util_HashMap_Handler")]
		public virtual unsafe void HandleAdError (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_handleAdError_Ljava_util_HashMap_ == IntPtr.Zero)
				id_handleAdError_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "handleAdError", "(Ljava/util/HashMap;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdError_Ljava_util_HashMap_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdError", "(Ljava/util/HashMap;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleAdLoaded", "(Ljava/util/HashMap;)V", "GetHandleAdLoaded_Ljava_util_HashMap_Handler")]
		public virtual unsafe void HandleAdLoaded (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_handleAdLoaded_Ljava_util_HashMap_ == IntPtr.Zero)
				id_handleAdLoaded_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "handleAdLoaded", "(Ljava/util/HashMap;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleAdLoaded_Ljava_util_HashMap_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleAdLoaded", "(Ljava/util/HashMap;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleError", "(Ljava/lang/String;)V", "GetHandleError_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleError (string p0)
		{
			if (id_handleError_Ljava_lang_String_ == IntPtr.Zero)
				id_handleError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleError", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleError_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleError", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleFullScreen", "(Z)V", "GetHandleFullScreen_ZHandler")]
		public virtual unsafe void HandleFullScreen (bool p0)
		{
			if (id_handleFullScreen_Z == IntPtr.Zero)
				id_handleFullScreen_Z = JNIEnv.GetMethodID (class_ref, "handleFullScreen", "(Z)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleFullScreen_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleFullScreen", "(Z)V"), __args);
			} finally {
			}
		}

		[Register ("handlePlayEnd", "(Ljava/lang/String;)V", "GetHandlePlayEnd_Ljava_lang_String_Handler")]
		public virtual unsafe void HandlePlayEnd (string p0)
		{
			if (id_handlePlayEnd_Ljava_lang_String_ == IntPtr.Zero)
				id_handlePlayEnd_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handlePlayEnd", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handlePlayEnd_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlePlayEnd", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handlePlayEndWithPostRoll", "(Ljava/lang/String;)V", "GetHandlePlayEndWithPostRoll_Ljava_lang_String_Handler")]
		public virtual unsafe void HandlePlayEndWithPostRoll (string p0)
		{
			if (id_handlePlayEndWithPostRoll_Ljava_lang_String_ == IntPtr.Zero)
				id_handlePlayEndWithPostRoll_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handlePlayEndWithPostRoll", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handlePlayEndWithPostRoll_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlePlayEndWithPostRoll", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("handleResume", "(Z)V", "GetHandleResume_ZHandler")]
		public virtual unsafe void HandleResume (bool p0)
		{
			if (id_handleResume_Z == IntPtr.Zero)
				id_handleResume_Z = JNIEnv.GetMethodID (class_ref, "handleResume", "(Z)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleResume_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleResume", "(Z)V"), __args);
			} finally {
			}
		}

		[Register ("handleSeekEnd", "(F)V", "GetHandleSeekEnd_FHandler")]
		public virtual unsafe void HandleSeekEnd (float p0)
		{
			if (id_handleSeekEnd_F == IntPtr.Zero)
				id_handleSeekEnd_F = JNIEnv.GetMethodID (class_ref, "handleSeekEnd", "(F)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSeekEnd_F, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSeekEnd", "(F)V"), __args);
			} finally {
			}
		}

		[Register ("handleSeekStart", "(F)V", "GetHandleSeekStart_FHandler")]
		public virtual unsafe void HandleSeekStart (float p0)
		{
			if (id_handleSeekStart_F == IntPtr.Zero)
				id_handleSeekStart_F = JNIEnv.GetMethodID (class_ref, "handleSeekStart", "(F)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSeekStart_F, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSeekStart", "(F)V"), __args);
			} finally {
			}
		}

		[Register ("handleSessionInit", "(Z)V", "GetHandleSessionInit_ZHandler")]
		public virtual unsafe void HandleSessionInit (bool p0)
		{
			if (id_handleSessionInit_Z == IntPtr.Zero)
				id_handleSessionInit_Z = JNIEnv.GetMethodID (class_ref, "handleSessionInit", "(Z)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSessionInit_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSessionInit", "(Z)V"), __args);
			} finally {
			}
		}

		[Register ("handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", "GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler")]
		public virtual unsafe void HandleSessionInit (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0)
		{
			if (id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ == IntPtr.Zero)
				id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ = JNIEnv.GetMethodID (class_ref, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V"), __args);
			} finally {
			}
		}

		[Register ("handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V", "GetHandleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_ZHandler")]
		public virtual unsafe void HandleSessionInit (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0, bool p1)
		{
			if (id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z == IntPtr.Zero)
				id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z = JNIEnv.GetMethodID (class_ref, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0), new JValue (p1) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSessionInit_Lcom_lorvetec_android_analytics_PluginCallBacks_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V"), __args);
			} finally {
			}
		}

		[Register ("handleSwitchRequested", "(I)V", "GetHandleSwitchRequested_IHandler")]
		public virtual unsafe void HandleSwitchRequested (int p0)
		{
			if (id_handleSwitchRequested_I == IntPtr.Zero)
				id_handleSwitchRequested_I = JNIEnv.GetMethodID (class_ref, "handleSwitchRequested", "(I)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSwitchRequested_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSwitchRequested", "(I)V"), __args);
			} finally {
			}
		}

		[Register ("handleSwitchedTo", "(I)V", "GetHandleSwitchedTo_IHandler")]
		public virtual unsafe void HandleSwitchedTo (int p0)
		{
			if (id_handleSwitchedTo_I == IntPtr.Zero)
				id_handleSwitchedTo_I = JNIEnv.GetMethodID (class_ref, "handleSwitchedTo", "(I)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_handleSwitchedTo_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleSwitchedTo", "(I)V"), __args);
			} finally {
			}
		}

		[Register ("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
		public virtual unsafe void SetContext (global::Android.Content.Context p0)
		{
			if (id_setContext_Landroid_content_Context_ == IntPtr.Zero)
				id_setContext_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "setContext", "(Landroid/content/Context;)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setContext_Landroid_content_Context_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContext", "(Landroid/content/Context;)V"), __args);
			} finally {
			}
		}

		[Register ("setData", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetData_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetData (string p0, string p1)
		{
			if (id_setData_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setData_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setData", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue[] __args = new JValue [] { new JValue (native_p0), new JValue (native_p1) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setData_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setData", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[Register ("setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", "GetSetPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_Handler")]
		public virtual unsafe void SetPluginCallBack (global::Com.Lorvetec.Android.Analytics.IPluginCallBacks p0)
		{
			if (id_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_ == IntPtr.Zero)
				id_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_ = JNIEnv.GetMethodID (class_ref, "setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPluginCallBack_Lcom_lorvetec_android_analytics_PluginCallBacks_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V"), __args);
			} finally {
			}
		}

		[Register ("setPluginEventListener", "(Lcom/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener;)V", "GetSetPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_Handler")]
		public virtual unsafe void SetPluginEventListener (global::Com.Lorvetec.Android.Analytics.AnalyticsPlugin.IPluginEventListener p0)
		{
			if (id_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_ == IntPtr.Zero)
				id_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_ = JNIEnv.GetMethodID (class_ref, "setPluginEventListener", "(Lcom/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener;)V");
			try {
				JValue[] __args = new JValue [] { new JValue (p0) };

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPluginEventListener_Lcom_lorvetec_android_analytics_AnalyticsPlugin_PluginEventListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPluginEventListener", "(Lcom/lorvetec/android/analytics/AnalyticsPlugin$PluginEventListener;)V"), __args);
			} finally {
			}
		}
		internal partial class IPluginEventListenerInvoker {

			public unsafe void Event (global::Com.Lorvetec.Android.Analytics.PluginEvent p0, string p1)
			{
				if (id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ == IntPtr.Zero)
					id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "event", "(Lcom/lorvetec/android/analytics/PluginEvent;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JValue[] __args = new JValue [] { new JValue (p0), new JValue (native_p1) };
					JNIEnv.CallVoidMethod (Handle, id_event_Lcom_lorvetec_android_analytics_PluginEvent_Ljava_lang_String_, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}
	}
}
