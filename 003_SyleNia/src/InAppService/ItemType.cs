namespace InAppService
{
	/// <summary>
	/// The kinds of products of Google Play billing.
	/// </summary>
	public static class ItemType
	{
		public const string InApp = "inapp";
		public const string Subscription = "subs";
	}
}
