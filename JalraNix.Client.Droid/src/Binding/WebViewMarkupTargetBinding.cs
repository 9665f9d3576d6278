/*
 * A one-way binding that loads HTML markup into a WebView, with JavaScript and zoom enabled. A
 * null markup value or a target that is not a WebView leaves the view unchanged.
 */
using System;

using Android.Graphics;
using Android.Webkit;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Plugins.File;


namespace JalraNix.Client.Droid.Binding
{
    public class WebViewMarkupTargetBinding : MvxAndroidTargetBinding
    {
        public WebViewMarkupTargetBinding (WebView target) : base (target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            SetValue(value);
        }

        public override void SetValue(object markup)
        {
            var webView = Target as WebView;
            if (webView == null)
                return;

            if (markup == null)
                return;

            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.SetSupportZoom (true);

			var fs = Mvx.Resolve<IMvxFileStore> ();
			// The file store's native root becomes the base URL, so relative links and images in
			// the markup resolve against files stored there.
			var path = string.Format("file://{0}/", fs.NativePath(""));
			// The last argument is the history URL, given as an empty string.
			webView.LoadDataWithBaseURL(path, markup.ToString(), "text/html", "UTF-8", String.Empty);
        }

        public override Type TargetType
        {
            get
            {
                return typeof (WebView);
            }
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.OneWay;
            }
        }
    }
}
