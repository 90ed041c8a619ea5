/*
 * Declares fetching image bytes from a URL, reporting through success or error callbacks.
 */
using System;

namespace ZalreVia
{
	public interface IWebRequests
	{
		void loadImageFromURL (string url, Action<byte[]> successHandler, Action errorHandler);
	}
}
