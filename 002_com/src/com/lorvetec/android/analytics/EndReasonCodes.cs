/*
 * Exposes the constants of a Java enum to C# as read-only static properties, each wrapping the
 * Java object stored in a static field of the same name. Each property and Values follow one
 * pattern. They resolve the class through class_ref, look up a JNI member ID on first use and
 * cache it in a static field, and call through JNIEnv. They then wrap the returned local reference
 * as a managed EndReasonCodes. Because the IDs are static, later reads skip the lookup and go
 * straight to the field access.
 */
using System;
using Android.Runtime;

namespace Com.Lorvetec.Android.Analytics {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']"
	[global::Android.Runtime.Register ("com/lorvetec/android/analytics/EndReasonCodes", DoNotGenerateAcw=true)]
	public sealed class EndReasonCodes : global::Java.Lang.Enum {

		/// <summary>
		/// The interop layer uses this to wrap an existing Java enum instance; transfer says
		/// whether the wrapper takes over the incoming reference or leaves it with the caller.
		/// </summary>
		internal EndReasonCodes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until the first read of ApplicationBackground, then holds the field ID that every
		/// later read reuses.
		/// </summary>
		static IntPtr Application_Background_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']/field[@name='Application_Background']"
		[global::Android.Runtime.Register ("Application_Background")]
		public static global::Com.Lorvetec.Android.Analytics.EndReasonCodes ApplicationBackground {
			get {
				// A zero ID means the lookup has not run yet. The descriptor string must match the
				// Java field type exactly, or no field is found.
				if (Application_Background_jfieldId == IntPtr.Zero)
					Application_Background_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Application_Background", "Lcom/lorvetec/android/analytics/EndReasonCodes;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Application_Background_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which releases it, so
				// repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.EndReasonCodes> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Application_Close_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']/field[@name='Application_Close']"
		[global::Android.Runtime.Register ("Application_Close")]
		public static global::Com.Lorvetec.Android.Analytics.EndReasonCodes ApplicationClose {
			get {
				if (Application_Close_jfieldId == IntPtr.Zero)
					Application_Close_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Application_Close", "Lcom/lorvetec/android/analytics/EndReasonCodes;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Application_Close_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.EndReasonCodes> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Connection_Closed_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']/field[@name='Connection_Closed']"
		[global::Android.Runtime.Register ("Connection_Closed")]
		public static global::Com.Lorvetec.Android.Analytics.EndReasonCodes ConnectionClosed {
			get {
				if (Connection_Closed_jfieldId == IntPtr.Zero)
					Connection_Closed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Connection_Closed", "Lcom/lorvetec/android/analytics/EndReasonCodes;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Connection_Closed_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.EndReasonCodes> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Play_End_Detected_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']/field[@name='Play_End_Detected']"
		[global::Android.Runtime.Register ("Play_End_Detected")]
		public static global::Com.Lorvetec.Android.Analytics.EndReasonCodes PlayEndDetected {
			get {
				// This uses the same lazy lookup as the other constants, keyed by its own ID
				// field, so no two properties share a cached ID.
				if (Play_End_Detected_jfieldId == IntPtr.Zero)
					Play_End_Detected_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Play_End_Detected", "Lcom/lorvetec/android/analytics/EndReasonCodes;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Play_End_Detected_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Android.Analytics.EndReasonCodes> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// With a ref argument, FindClass stores the class reference in java_class_handle
				// on the first call and returns that stored handle afterward, so every member here
				// resolves against one class reference.
				return JNIEnv.FindClass ("com/lorvetec/android/analytics/EndReasonCodes", ref java_class_handle);
			}
		}

		/// <summary>
		/// This and ThresholdType tell the Java.Lang.Object base which Java class and which C# type
		/// this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EndReasonCodes); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/class[@name='EndReasonCodes']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/lorvetec/android/analytics/EndReasonCodes;", "")]
		public static unsafe global::Com.Lorvetec.Android.Analytics.EndReasonCodes[] Values ()
		{
			// The static method ID for values is fetched once and kept in id_values, like the
			// field IDs above.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/lorvetec/android/analytics/EndReasonCodes;");
			try {
				// GetArray turns the returned Java array into an EndReasonCodes array, using the
				// given element type to wrap each element, and TransferLocalRef releases the
				// array's local reference.
				return (global::Com.Lorvetec.Android.Analytics.EndReasonCodes[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Android.Analytics.EndReasonCodes));
			} finally {
			}
		}

	}
}
