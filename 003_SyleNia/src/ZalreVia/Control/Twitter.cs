using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZalreVia.Control
{
	/// <summary>
	/// The OPTA feed: the configured account's user timeline, an OAuth 1.0a (HMAC-SHA1) signed GET.
	/// </summary>
	public static class Twitter
	{
		public static void RequestTwitterStream(string consumerKey, string oauthToken, string consumerSecret, string oauthTokenSecret, Action<string> onResult)
		{
			var url = AppLogic.Instance.GlobalConfig.GetOPTAFeedUrl();
			var parameters = new SortedDictionary<string, string>(StringComparer.Ordinal) {
				{ "screen_name", AppLogic.Instance.GlobalConfig.GetOPTAFeedScreenName() },
				{ "oauth_consumer_key", consumerKey },
				{ "oauth_nonce", Guid.NewGuid().ToString("N") },
				{ "oauth_signature_method", "HMAC-SHA1" },
				{ "oauth_timestamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() },
				{ "oauth_token", oauthToken },
				{ "oauth_version", "1.0" }
			};
			var query = string.Join("&", parameters.Select(p => Escape(p.Key) + "=" + Escape(p.Value)));
			byte[] signature;
			using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(Escape(consumerSecret) + "&" + Escape(oauthTokenSecret))))
				signature = hmac.ComputeHash(Encoding.UTF8.GetBytes("GET&" + Escape(url) + "&" + Escape(query)));
			AppLogic.Instance.WebRequestHandler.LoadStringFromURL(url + "?" + query + "&oauth_signature=" + Escape(Convert.ToBase64String(signature)), onResult);
		}

		static string Escape(string text)
		{
			return Uri.EscapeDataString(text ?? string.Empty);
		}
	}
}
