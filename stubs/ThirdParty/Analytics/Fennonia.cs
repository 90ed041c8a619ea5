// Stand-in for the Java side of the Fennonia analytics SDK (com.fennonia), which the binding in 001_Resources
// reaches through JNIEnv (see README: stubs/ThirdParty). It keeps what it is told in memory and sends nothing.
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace ThirdParty.Analytics.Fennonia
{
	[Register("com/fennonia/FennoniaContentInfo")]
	public class FennoniaContentInfo
	{
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
		public FennoniaContentInfo(string assetName, IDictionary tags)
		{
			AssetName = assetName;
			Tags = tags;
		}

		[Register("assetName")] public string AssetName;
		[Register("defaultReportingCdnName")] public string DefaultReportingCdnName;
		[Register("isLive")] public Java.Lang.Boolean IsLive;
		[Register("playerName")] public string PlayerName;
		[Register("streamUrl")] public string StreamUrl;
		[Register("tags")] public IDictionary Tags;
		[Register("viewerId")] public string ViewerId;
	}

	[Register("com/fennonia/LivePass")]
	public static class LivePass
	{
		public sealed class Session
		{
			public int Id;
			public object Player;
			public FennoniaContentInfo ContentInfo;
			public bool Closed;
		}

		public static string CustomerKey { get; private set; }
		public static readonly List<Session> Sessions = new List<Session>();

		[Register("init", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static void Init(string customerKey, Context context) { CustomerKey = customerKey; }

		[Register("createSession", "(Ljava/lang/Object;Lcom/fennonia/FennoniaContentInfo;)I", "")]
		public static int CreateSession(object player, FennoniaContentInfo contentInfo)
		{
			lock (Sessions) {
				Sessions.Add(new Session { Id = Sessions.Count + 1, Player = player, ContentInfo = contentInfo });
				return Sessions.Count;
			}
		}

		[Register("cleanupSession", "(I)V", "")]
		public static void CleanupSession(int sessionId)
		{
			lock (Sessions)
				foreach (var session in Sessions)
					if (session.Id == sessionId)
						session.Closed = true;
		}
	}
}
