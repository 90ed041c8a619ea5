/*
 * Groups the consumer key and secret with the OAuth token and token secret.
 */
namespace ZalreVia.Control
{
	public struct TwitterCredentials
	{
		public string consumer_key;
		public string consumer_secret;
		public string OAuthToken;
		public string OAuthTokenSecret;
	}
}
