namespace ZalreVia.Control
{
	public struct TwitterCredentials
	{
		public string customer_key;
		public string customer_secret;
		public string OAuthToken;
		public string OAuthTokenSecret;
	}
}
