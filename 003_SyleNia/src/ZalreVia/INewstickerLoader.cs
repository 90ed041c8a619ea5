/*
 * Declares loading newsticker data, with a force flag that defaults to false.
 */
namespace ZalreVia
{
	public interface INewstickerLoader
	{
		void LoadNewstickerData (bool force = false);
	}
}
