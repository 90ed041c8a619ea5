using Android.OS;
using Android.Views;
using Android.Webkit;
using ZalreVia.Control;

namespace SyleNia.UI
{
	/// <summary>
	/// The channel's Twitter or Facebook page.
	/// </summary>
	public class SocialPageFragment : ResumableFragment
	{
		public enum TYPE
		{
			FB,
			TWITTER
		}

		private WebView webView;

		public TYPE SocialType { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.SocialPageFragment, container, false);
			webView = view.FindViewById<WebView>(Resource.Id.web_view);
			webView.Settings.JavaScriptEnabled = true;
			webView.SetWebViewClient(new WebViewClient());
			return view;
		}

		public override void Resume()
		{
			Refresh();
		}

		public override void Pause()
		{
		}

		public override void Refresh()
		{
			if (webView != null)
				webView.LoadUrl(SocialType == TYPE.FB ? AppLogic.Instance.GlobalConfig.GetFacebookPageUrl() : AppLogic.Instance.GlobalConfig.GetTwitterPageUrl());
		}
	}
}
