using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ZalreVia.Control
{
	/// <summary>
	/// HTTP through WebRequest.DefaultWebProxy; failures give string.Empty (blocking) or null (callbacks, images)
	/// and go to the GlobalErrorHandler; callbacks run off the UI thread.
	/// </summary>
	public class WebRequests : IWebRequests
	{
		const string ASSET_PREFIX = "file:///android_asset/";

		// noCache: the caller wants a fresh copy (a forced reload), not one an intermediate cache kept
		public string BlockingLoadStringFromURL(string url, bool noCache)
		{
			if (url.StartsWith(ASSET_PREFIX, StringComparison.Ordinal))
				return ReadLocal(() => AppLogic.Context.Assets.Open(url.Substring(ASSET_PREFIX.Length)));
			if (!url.Contains("://"))
				return ReadLocal(() => File.OpenRead(url));
			return Send(url, "GET", null, noCache, ReadText) ?? string.Empty;
		}

		public string BlockingLoadStringFromUrlAndWriteToCache(string url, string cacheFilePath)
		{
			var text = Send(url, "GET", null, false, ReadText);
			if (text == null)
				return string.Empty;
			File.WriteAllText(cacheFilePath, text);
			return text;
		}

		public void LoadStringFromURL(string url, Action<string> callback, bool noCache = false, string httpMethod = null)
		{
			Task.Run(() => callback(Send(url, httpMethod ?? "GET", null, noCache, ReadText)));
		}

		public void LoadStringFromURL(string url, NameValueCollection parameters, Action<string> callback)
		{
			LoadStringFromURLPost(url, parameters, callback);
		}

		public void LoadStringFromURLPost(string url, NameValueCollection parameters, Action<string> callback)
		{
			Task.Run(() => callback(Send(url, "POST", parameters, false, ReadText)));
		}

		public Task<byte[]> LoadImageFromURL(string url, CancellationToken token)
		{
			return Task.Run(() => Send(url, "GET", null, false, ReadBytes, token));
		}

		public void loadImageFromURL(string url, Action<byte[]> successHandler, Action errorHandler)
		{
			LoadImageFromURL(url, CancellationToken.None).ContinueWith(task => {
				if (task.Result != null)
					successHandler(task.Result);
				else
					errorHandler();
			});
		}

		T Send<T>(string url, string method, NameValueCollection form, bool noCache, Func<Stream, T> read, CancellationToken token = default(CancellationToken)) where T : class
		{
			try
			{
				token.ThrowIfCancellationRequested();
				var request = WebRequest.CreateHttp(url);
				request.Method = method;
				if (noCache)
					request.Headers[HttpRequestHeader.CacheControl] = "no-cache";
				using (token.Register(request.Abort))
				{
					if (form != null)
					{
						var body = Encoding.UTF8.GetBytes(string.Join("&", form.AllKeys.Select(key => WebUtility.UrlEncode(key) + "=" + WebUtility.UrlEncode(form[key]))));
						request.ContentType = "application/x-www-form-urlencoded";
						request.ContentLength = body.Length;
						using (var stream = request.GetRequestStream())
							stream.Write(body, 0, body.Length);
					}
					using (var response = request.GetResponse())
						return read(response.GetResponseStream());
				}
			}
			catch (Exception e)
			{
				AppLogic.Instance.GlobalErrorHandler.HandleError(GetType().Name, method + " " + url, e);
				return null;
			}
		}

		static string ReadLocal(Func<Stream> open)
		{
			try
			{
				using (var stream = open())
					return ReadText(stream);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		static string ReadText(Stream stream)
		{
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		static byte[] ReadBytes(Stream stream)
		{
			using (var data = new MemoryStream())
			{
				stream.CopyTo(data);
				return data.ToArray();
			}
		}
	}
}
