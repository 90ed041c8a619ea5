// Stand-in for the Java side of the Lorvetec analytics plugin (com.lorvetec.android.analytics), which the binding
// in 002_com reaches through JNIEnv (see README: stubs/ThirdParty): the calls the app makes. It keeps what it
// is told in memory (data, viewer id and the playback events in order) and sends nothing.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace ThirdParty.Analytics.Lorvetec
{
	[Register("com/lorvetec/android/analytics/AnalyticsPlugin")]
	public class AnalyticsPlugin
	{
		public static readonly List<AnalyticsPlugin> Instances = new List<AnalyticsPlugin>();
		public static string ViewerId { get; private set; }

		public string ConfigUrl { get; }
		public readonly Dictionary<string, string> Data = new Dictionary<string, string>();
		/// <summary>The session and playback events in order, as "name" or "name(arguments)".</summary>
		public readonly List<string> Events = new List<string>();

		[Register(".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public AnalyticsPlugin(Context context, string configUrl)
		{
			ConfigUrl = configUrl;
			lock (Instances)
				Instances.Add(this);
		}

		void Record(string name, params object[] args)
		{
			lock (Events)
				Events.Add(args.Length == 0 ? name : name + "(" + string.Join(", ", args) + ")");
		}

		[Register("setViewerId", "(Ljava/lang/String;)V", "")]
		public static void SetViewerId(string viewerId) { ViewerId = viewerId; }

		[Register("setPluginCallBack", "(Lcom/lorvetec/android/analytics/PluginCallBacks;)V", "")]
		public void SetPluginCallBack(object callBacks) { }

		[Register("setData", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void SetData(string key, string value) { lock (Data) Data[key] = value; }

		[Register("handleSessionInit", "(Lcom/lorvetec/android/analytics/PluginCallBacks;Z)V", "")]
		public void HandleSessionInit(object callBacks, bool isLive) { Record("handleSessionInit", isLive); }

		[Register("handlePlay", "()V", "")]
		public void HandlePlay() { Record("handlePlay"); }

		[Register("handlePause", "()V", "")]
		public void HandlePause() { Record("handlePause"); }

		[Register("handleResume", "(Z)V", "")]
		public void HandleResume(bool isResumeFromPause) { Record("handleResume", isResumeFromPause); }

		[Register("handlePlayEnd", "(Ljava/lang/String;)V", "")]
		public void HandlePlayEnd(string endReason) { Record("handlePlayEnd", endReason); }

		[Register("handleError", "(Ljava/lang/String;)V", "")]
		public void HandleError(string error) { Record("handleError", error); }
	}

	[Register("com/lorvetec/android/analytics/EndReasonCodes")]
	public sealed class EndReasonCodes
	{
		[Register("Play_End_Detected")] public static readonly EndReasonCodes PlayEndDetected = new EndReasonCodes("Play_End_Detected");

		readonly string name;

		EndReasonCodes(string name) { this.name = name; }

		public override string ToString() { return name; }
	}
}
