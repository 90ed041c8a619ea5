using Android.Runtime;

namespace Com.Lorvetec.Android.Analytics {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']"
	[global::Android.Runtime.Register ("com/lorvetec/android/analytics/PluginCallBacks", "", "Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker")]
	public interface IPluginCallBacks : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Managed face of the Java PluginCallBacks interface. Each Register attribute holds the
		/// Java method name, its JNI signature and the connector "handler:type, assembly" on
		/// IPluginCallBacksInvoker. Java-to-managed dispatch resolves the handler by that exact
		/// string, so renaming GetGetFpsHandler, the invoker type or the BelneLor assembly breaks
		/// calls from Java. "()F" is a Java float returned as float.
		/// </summary>
		float Fps {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='getFps' and count(parameter)=0]"
			[Register ("getFps", "()F", "GetGetFpsHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")] get;
		}

		/// <summary>
		/// "()Z" is a Java boolean mapped to bool. The managed property can be renamed, but the
		/// registered name isLive must match the Java method. Methods below with "()J" return a
		/// 64-bit long, "()I" a 32-bit int, and "Ljava/lang/String;" a Java string converted to
		/// string.
		/// </summary>
		bool IsLive {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='isLive' and count(parameter)=0]"
			[Register ("isLive", "()Z", "GetIsLiveHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")] get;
		}

		/// <summary>
		/// Same rule as IsLive: only the registered name isPlaying and its signature have to agree
		/// with the Java interface.
		/// </summary>
		bool IsPlaying {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='isPlaying' and count(parameter)=0]"
			[Register ("isPlaying", "()Z", "GetIsPlayingHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='bytesLoaded' and count(parameter)=0]"
		[Register ("bytesLoaded", "()J", "GetBytesLoadedHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		long BytesLoaded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='droppedFrames' and count(parameter)=0]"
		[Register ("droppedFrames", "()I", "GetDroppedFramesHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		int DroppedFrames ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='playBackRate' and count(parameter)=0]"
		[Register ("playBackRate", "()F", "GetPlayBackRateHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		float PlayBackRate ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='serverIP' and count(parameter)=0]"
		[Register ("serverIP", "()Ljava/lang/String;", "GetServerIPHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		string ServerIP ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='streamHeadPosition' and count(parameter)=0]"
		[Register ("streamHeadPosition", "()F", "GetStreamHeadPositionHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		float StreamHeadPosition ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='streamLength' and count(parameter)=0]"
		[Register ("streamLength", "()F", "GetStreamLengthHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		float StreamLength ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='streamURL' and count(parameter)=0]"
		[Register ("streamURL", "()Ljava/lang/String;", "GetStreamURLHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		string StreamURL ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='videoSize' and count(parameter)=0]"
		[Register ("videoSize", "()Ljava/lang/String;", "GetVideoSizeHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		string VideoSize ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.analytics']/interface[@name='PluginCallBacks']/method[@name='viewSize' and count(parameter)=0]"
		[Register ("viewSize", "()Ljava/lang/String;", "GetViewSizeHandler:Com.Lorvetec.Android.Analytics.IPluginCallBacksInvoker, BelneLor")]
		string ViewSize ();

	}
}
