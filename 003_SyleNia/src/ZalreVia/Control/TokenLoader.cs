using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalreVia.Control
{
	/// <summary>
	/// Stream tokens from the token service (urlTokenAuth); the callback runs on the UI thread.
	/// </summary>
	public class TokenLoader
	{
		public enum CLIP_TYPE
		{
			LIVE,
			VOD,
			VOD_PROSPECT,
			SKY,
			FREE
		}

		readonly string tokenUrl;

		public TokenLoader(string tokenUrl)
		{
			this.tokenUrl = tokenUrl;
		}

		public void RequestToken(Action<Token> callback, CLIP_TYPE type)
		{
			var url = string.Format("{0}?type={1}&session={2}&receipt={3}&deviceId={4}", tokenUrl, type,
				Uri.EscapeDataString(AppLogic.Instance.SkySessionId ?? string.Empty),
				Uri.EscapeDataString(AppLogic.Instance.ReceiptId), Uri.EscapeDataString(Device.UUID));
			AppLogic.Instance.WebRequestHandler.LoadStringFromURL(url, data => {
				var token = Parse(data);
				Android.App.Application.SynchronizationContext.Post(_ => callback(token), null);
			});
		}

		static Token Parse(string data)
		{
			if (data == null)
				return new Token { Code = AppLogic.Instance.GlobalErrorHandler.isServiceUnavailable ? TOKEN_CODE.SERVER_NOT_AVAILABLE : TOKEN_CODE.HTTP_ERROR };
			try
			{
				var json = JObject.Parse(data);
				TOKEN_CODE code;
				return new Token {
					Code = Enum.TryParse((string)json["resultCode"], out code) ? code : TOKEN_CODE.DATA_MALFORMED,
					Message = (string)json["message"],
					CookieName = (string)json["cookieName"],
					UrlParams = (string)json["urlParams"]
				};
			}
			catch (JsonException)
			{
				return new Token { Code = TOKEN_CODE.JSON_ERROR };
			}
		}
	}
}
