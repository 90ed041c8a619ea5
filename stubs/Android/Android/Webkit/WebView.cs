// Stand-in for Mono.Android's Android.Webkit.WebView, WebSettings, WebViewClient and WebChromeClient (see README: stubs/Android).
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	public class WebView : ViewGroup
	{
		public WebView(Context context) : base(context) { }

		public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string Url { get; private set; }

		public string Data { get; private set; }

		public string BaseUrl { get; private set; }

		public WebSettings Settings { get; } = new WebSettings();

		public bool VerticalScrollBarEnabled { get; set; } = true;

		internal WebViewClient WebViewClient { get; private set; }

		internal WebChromeClient WebChromeClient { get; private set; }

		public virtual void LoadData(string data, string mimeType, string encoding) { LoadDataWithBaseURL(null, data, mimeType, encoding, null); }

		public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { BaseUrl = baseUrl; Data = data; Url = null; }

		public virtual void LoadUrl(string url) { Url = url; Data = null; }

		public void SetWebChromeClient(WebChromeClient client) { WebChromeClient = client; }

		public void SetWebViewClient(WebViewClient client) { WebViewClient = client; }

		public virtual void StopLoading() { }
	}

	public class WebSettings : Java.Lang.Object
	{
		internal WebSettings() { }

		public bool JavaScriptEnabled { get; set; }

		internal TextSize CurrentTextSize { get; private set; } = TextSize.Normal;

		public void SetRenderPriority(RenderPriority priority) { }

		public void SetTextSize(TextSize t) { CurrentTextSize = t; }

		public enum RenderPriority
		{
			Normal = 0,
			High = 1,
			Low = 2,
		}

		public enum TextSize
		{
			Smallest = 0,
			Smaller = 1,
			Normal = 2,
			Larger = 3,
			Largest = 4,
		}
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnLoadResource(WebView view, string url) { }

		public virtual void OnPageFinished(WebView view, string url) { }

		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
	}

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnConsoleMessage(string message, int lineNumber, string sourceID) { }

		public virtual void OnProgressChanged(WebView view, int newProgress) { }
	}
}
