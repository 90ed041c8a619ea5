// Stand-in for Mono.Android's Android.Webkit.WebView, WebSettings, WebViewClient and WebChromeClient (see README: stubs/Android).
// It fetches and renders nothing: it records the page (URL, or HTML and base URL) and the scripts run in it, and
// calls its clients' page callbacks on the UI thread after each load.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	public class WebView : ViewGroup
	{
		readonly List<string> scripts = new List<string>();
		WebViewClient webViewClient;
		WebChromeClient webChromeClient;
		int loads;

		public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string Url { get; private set; }

		public string Data { get; private set; }

		public int Progress { get; private set; } = 100;

		// The JavaScript run in the current page (javascript: URLs), in order.
		public IList<string> Scripts { get { return scripts.AsReadOnly(); } }

		public WebSettings Settings { get; } = new WebSettings();

		public bool VerticalScrollBarEnabled { get; set; } = true;

		public virtual void LoadData(string data, string mimeType, string encoding) { LoadDataWithBaseURL(null, data, mimeType, encoding, null); }

		public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Data = data;
			Load(historyUrl ?? "about:blank");
		}

		public virtual void LoadUrl(string url)
		{
			if (url != null && url.StartsWith("javascript:", StringComparison.Ordinal))
			{
				if (Settings.JavaScriptEnabled)
					scripts.Add(url.Substring("javascript:".Length));
				return;
			}
			Data = null;
			Load(url);
		}

		void Load(string url)
		{
			Url = url;
			Progress = 0;
			scripts.Clear();
			int load = ++loads;
			Post(() => {
				if (load != loads || Handle == IntPtr.Zero)
					return;
				webViewClient?.OnPageStarted(this, url, null);
				webViewClient?.OnLoadResource(this, url);
				Progress = 100;
				webChromeClient?.OnProgressChanged(this, 100);
				webViewClient?.OnPageFinished(this, url);
			});
		}

		public void SetWebChromeClient(WebChromeClient client) { webChromeClient = client; }

		public void SetWebViewClient(WebViewClient client) { webViewClient = client; }

		public virtual void StopLoading()
		{
			if (Progress == 100)
				return;
			loads++;
			Progress = 100;
		}
	}

	public class WebSettings : Java.Lang.Object
	{
		internal WebSettings() { }

		public bool JavaScriptEnabled { get; set; }

		public void SetRenderPriority(RenderPriority priority) { }

		public void SetTextSize(TextSize t) { }

		public enum RenderPriority
		{
			High = 1,
		}

		public enum TextSize
		{
			Smaller = 1,
			Normal = 2,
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
