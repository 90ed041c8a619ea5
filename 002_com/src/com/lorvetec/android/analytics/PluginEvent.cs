/*
 * Binds a Java enum so C# code can read each of its constants as a static property and list them
 * through Values. Each property caches its field ID in its own static field on the first read,
 * then fetches the field through class_ref. It wraps the returned local reference as a
 * PluginEvent, the same scheme EndReasonCodes uses.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Android.Analytics {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']"
	[global::Android.Runtime.Register ("com/lorvetec/android/analytics/PluginEvent", DoNotGenerateAcw=true)]
	public sealed class PluginEvent : global::Java.Lang.Enum {

		/// <summary>
		/// The interop layer calls this to wrap a Java PluginEvent handed across JNI; being
		/// internal, it cannot be called from outside this assembly.
		/// </summary>
		internal PluginEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until Debug is first read, then holds the field ID reused by every later read.
		/// </summary>
		static IntPtr DEBUG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public static global::Com.Lorvetec.Android.Analytics.PluginEvent Debug {
			get {
				// The descriptor must name PluginEvent exactly, or no field is found.
				if (DEBUG_jfieldId == IntPtr.Zero)
					DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Lcom/lorvetec/android/analytics/PluginEvent;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEBUG_jfieldId);
				// Wrapping with TransferLocalRef frees the local reference from
				// GetStaticObjectField, so reading the constant in a loop does not fill the local
				// reference table.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.PluginEvent> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']/field[@name='ERROR']"
		[global::Android.Runtime.Register ("ERROR")]
		public static global::Com.Lorvetec.Android.Analytics.PluginEvent Error {
			get {
				if (ERROR_jfieldId == IntPtr.Zero)
					ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR", "Lcom/lorvetec/android/analytics/PluginEvent;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.PluginEvent> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INFO_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']/field[@name='INFO']"
		[global::Android.Runtime.Register ("INFO")]
		public static global::Com.Lorvetec.Android.Analytics.PluginEvent Info {
			get {
				if (INFO_jfieldId == IntPtr.Zero)
					INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INFO", "Lcom/lorvetec/android/analytics/PluginEvent;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INFO_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.PluginEvent> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LOGLINE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']/field[@name='LOGLINE']"
		[global::Android.Runtime.Register ("LOGLINE")]
		public static global::Com.Lorvetec.Android.Analytics.PluginEvent Logline {
			get {
				if (LOGLINE_jfieldId == IntPtr.Zero)
					LOGLINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOGLINE", "Lcom/lorvetec/android/analytics/PluginEvent;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOGLINE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.PluginEvent> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// java_class_handle is zero until the first use of any member, then keeps the
				// class reference that every later call returns.
				return JNIEnv.FindClass ("com/lorvetec/android/analytics/PluginEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// This and ThresholdType tell the Java.Lang.Object base which Java class and which C# type
		/// this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PluginEvent); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='PluginEvent']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/lorvetec/android/analytics/PluginEvent;", "")]
		public static unsafe global::Com.Lorvetec.Android.Analytics.PluginEvent[] Values ()
		{
			// The ID is static because the ID of a static Java method does not depend on any
			// instance.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/lorvetec/android/analytics/PluginEvent;");
			try {
				// GetArray is given the PluginEvent element type, so each element comes back
				// wrapped and the cast to PluginEvent[] matches.
				return (global::Com.Lorvetec.Android.Analytics.PluginEvent[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Android.Analytics.PluginEvent));
			} finally {
			}
		}

	}
}
