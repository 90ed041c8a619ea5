/*
 * Holds one variant of an asset: ids, status, format text, file type and video URLs by delivery
 * kind.
 */
namespace ZalreVia.Control.Tops
{
	public struct SubAsset
	{
		public int AssetId;
		public string Status;
		public string ID;
		public string FormatText;
		public string Filetype;
		public string VideoUrlWindowsMedia;
		public string VideoUrlExtern;
		public string VideoUrlHLSProtected;
		public string VideoUrlMSSProtected;
	}
}
