using System;

using Android.Runtime;

namespace Com.Fennonia {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']"
	[Register ("com/fennonia/LivePass", DoNotGenerateAcw=true)]
	public class LivePass : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fennonia/LivePass", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LivePass); }
		}

		protected LivePass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/constructor[@name='LivePass' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public LivePass () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (LivePass)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr STREAM_SELECTION_FAILURE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/field[@name='STREAM_SELECTION_FAILURE']"
		[Register ("STREAM_SELECTION_FAILURE")]
		public int StreamSelectionFailure {
			get {
				if (STREAM_SELECTION_FAILURE_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_FAILURE_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_FAILURE", "I");
				try {
					return JNIEnv.GetIntField (Handle, STREAM_SELECTION_FAILURE_jfieldId);
				} finally {
				}
			}
			set {
				if (STREAM_SELECTION_FAILURE_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_FAILURE_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_FAILURE", "I");
				try {
					JNIEnv.SetField (Handle, STREAM_SELECTION_FAILURE_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr STREAM_SELECTION_SUCC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/field[@name='STREAM_SELECTION_SUCC']"
		[Register ("STREAM_SELECTION_SUCC")]
		public int StreamSelectionSucc {
			get {
				if (STREAM_SELECTION_SUCC_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_SUCC_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_SUCC", "I");
				try {
					return JNIEnv.GetIntField (Handle, STREAM_SELECTION_SUCC_jfieldId);
				} finally {
				}
			}
			set {
				if (STREAM_SELECTION_SUCC_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_SUCC_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_SUCC", "I");
				try {
					JNIEnv.SetField (Handle, STREAM_SELECTION_SUCC_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr STREAM_SELECTION_TIMEOUT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/field[@name='STREAM_SELECTION_TIMEOUT']"
		[Register ("STREAM_SELECTION_TIMEOUT")]
		public int StreamSelectionTimeout {
			get {
				if (STREAM_SELECTION_TIMEOUT_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_TIMEOUT_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_TIMEOUT", "I");
				try {
					return JNIEnv.GetIntField (Handle, STREAM_SELECTION_TIMEOUT_jfieldId);
				} finally {
				}
			}
			set {
				if (STREAM_SELECTION_TIMEOUT_jfieldId == IntPtr.Zero)
					STREAM_SELECTION_TIMEOUT_jfieldId = JNIEnv.GetFieldID (class_ref, "STREAM_SELECTION_TIMEOUT", "I");
				try {
					JNIEnv.SetField (Handle, STREAM_SELECTION_TIMEOUT_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr id_adEnd_I;
		static IntPtr id_adStart_I;
		static IntPtr id_attachStreamer_ILjava_lang_Object_;
		static IntPtr id_cleanupSession_I;
		static IntPtr id_createSession_Ljava_lang_Object_Lcom_fennonia_FennoniaContentInfo_;
		static IntPtr id_createSession_Ljava_lang_Object_Lcom_fennonia_FennoniaContentInfo_Ljava_util_Map_;
		static IntPtr id_init_Ljava_lang_String_Landroid_content_Context_;
		static IntPtr id_initWithSettings_Ljava_lang_String_Ljava_util_Map_Landroid_content_Context_;
		static IntPtr id_pauseMonitor_I;
		static IntPtr id_playerPaused_IZ;
		static IntPtr id_reportError_ILjava_lang_String_I;
		static IntPtr id_resumeMonitor_ILjava_lang_Object_;
		static IntPtr id_sendEvent_Ljava_lang_String_Ljava_util_Map_;
		static IntPtr id_sendSessionEvent_ILjava_lang_String_Ljava_util_Map_;
		static IntPtr id_setBitrate_II;
		static IntPtr id_setCdnNameOrResource_ILjava_lang_String_;
		static IntPtr id_setCurrentStreamMetadata_ILjava_util_Map_;
		static IntPtr id_toggleTraces_Ljava_lang_Boolean_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/method[@name='init' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("init", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void Init (string p0, global::Android.Content.Context p1)
		{
			if (id_init_Ljava_lang_String_Landroid_content_Context_ == IntPtr.Zero)
				id_init_Ljava_lang_String_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "init", "(Ljava/lang/String;Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_init_Ljava_lang_String_Landroid_content_Context_, new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/method[@name='createSession' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.fennonia.FennoniaContentInfo']]"
		[Register ("createSession", "(Ljava/lang/Object;Lcom/fennonia/FennoniaContentInfo;)I", "")]
		public static unsafe int CreateSession (Java.Lang.Object p0, global::Com.Fennonia.FennoniaContentInfo p1)
		{
			if (id_createSession_Ljava_lang_Object_Lcom_fennonia_FennoniaContentInfo_ == IntPtr.Zero)
				id_createSession_Ljava_lang_Object_Lcom_fennonia_FennoniaContentInfo_ = JNIEnv.GetStaticMethodID (class_ref, "createSession", "(Ljava/lang/Object;Lcom/fennonia/FennoniaContentInfo;)I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_createSession_Ljava_lang_Object_Lcom_fennonia_FennoniaContentInfo_, new JValue (p0), new JValue (p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/method[@name='cleanupSession' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("cleanupSession", "(I)V", "")]
		public static unsafe void CleanupSession (int p0)
		{
			if (id_cleanupSession_I == IntPtr.Zero)
				id_cleanupSession_I = JNIEnv.GetStaticMethodID (class_ref, "cleanupSession", "(I)V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_cleanupSession_I, new JValue (p0));
		}

		static IntPtr id_cleanup;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fennonia']/class[@name='LivePass']/method[@name='cleanup' and count(parameter)=0]"
		[Register ("cleanup", "()V", "")]
		public static unsafe void Cleanup ()
		{
			if (id_cleanup == IntPtr.Zero)
				id_cleanup = JNIEnv.GetStaticMethodID (class_ref, "cleanup", "()V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_cleanup);
			} finally {
			}
		}

	}
}
