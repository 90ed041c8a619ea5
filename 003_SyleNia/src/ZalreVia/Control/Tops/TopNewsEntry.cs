using Newtonsoft.Json.Linq;

namespace ZalreVia.Control.Tops
{
	public class TopNewsEntry : TopEntry
	{
		public TopNewsEntry(JToken item, int categoryId) : base(item, categoryId, TopEntryType.TopNewsEntry)
		{
		}
	}
}
