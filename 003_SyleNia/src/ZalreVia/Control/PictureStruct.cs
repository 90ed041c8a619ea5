/*
 * Describes one picture: type, content type, location, pixel size and URL.
 */
using System;

namespace ZalreVia.Control
{
	public struct PictureStruct
	{
		public String Type;
		public String ContentType;
		public String Path;
		public String File;
		public int Width;
		public int Height;
		public String ImageURL;
	}
}
