// Stand-in for Mono.Android's Android.Webkit.WebView and WebSettings: remembers the markup and base URL it
// was given (see Android.Host.Screen.WebContentOf); nothing is rendered.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool SupportZoom { get; private set; }
		public void SetSupportZoom (bool support) { SupportZoom = support; }
	}

	public class WebView : View
	{
		internal string data, baseUrl;

		public WebView (Context context) : base (context) { Settings = new WebSettings (); }
		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) { Settings = new WebSettings (); }

		public WebSettings Settings { get; private set; }

		public void LoadData (string data, string mimeType, string encoding) { LoadDataWithBaseURL (null, data, mimeType, encoding, null); }

		/// <summary>
		/// mimeType, encoding and historyUrl are ignored and nothing loads, whereas Android's
		/// WebView renders the content.
		/// </summary>
		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			this.baseUrl = baseUrl;
			this.data = data;
		}
	}
}
