/*
 * Settings entry text and PDF link; Empty is one shared instance with null fields.
 */
namespace ZalreVia.Control
{
	public class SettingsContent
	{
		public string Title;
		public string Body;
		public string LinkToPDF;

		public static readonly SettingsContent Empty = new SettingsContent ();
	}
}
