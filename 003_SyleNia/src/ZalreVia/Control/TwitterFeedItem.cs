/*
 * One tweet's text, language, numeric id and source.
 */
namespace ZalreVia.Control
{
	public struct TwitterFeedItem
	{
		public string text;
		public string lang;
		public long id;
		public string source;
	}
}
