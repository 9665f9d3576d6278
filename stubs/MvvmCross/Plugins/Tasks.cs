// Stand-in for the MvvmCross 3 Email, WebBrowser, PhoneCall and ThreadUtils plugins, and the
// Messenger plugin's message base: what the app
// sends out (a mail to compose, a page to open, a number to call) is handed to the host.
using System;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Email
{
	public interface IMvxComposeEmailTask
	{
		void ComposeEmail(string to, string cc, string subject, string body, bool isHtml);
	}

	public class MvxComposeEmailTask : IMvxComposeEmailTask
	{
		public void ComposeEmail(string to, string cc, string subject, string body, bool isHtml)
		{
			MvxStandInHost.Send("email", string.Format("to {0} cc {1} subject \"{2}\" body \"{3}\"{4}", to, cc, subject, body, isHtml ? " (html)" : ""));
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxComposeEmailTask); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IMvxComposeEmailTask>(new MvxComposeEmailTask());
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser
{
	public interface IMvxWebBrowserTask
	{
		void ShowWebPage(string url);
	}

	public class MvxWebBrowserTask : IMvxWebBrowserTask
	{
		public void ShowWebPage(string url)
		{
			MvxStandInHost.Send("web", url);
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxWebBrowserTask); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IMvxWebBrowserTask>(new MvxWebBrowserTask());
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.PhoneCall
{
	public interface IMvxPhoneCallTask
	{
		void MakePhoneCall(string name, string number);
	}

	public class MvxPhoneCallTask : IMvxPhoneCallTask
	{
		public void MakePhoneCall(string name, string number)
		{
			MvxStandInHost.Send("call", name + " " + number);
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxPhoneCallTask); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IMvxPhoneCallTask>(new MvxPhoneCallTask());
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.ThreadUtils
{
	/// <summary>The app loads this plugin but calls none of its services, so there is nothing to register.</summary>
	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		public void EnsureLoaded()
		{
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.Messenger
{
	public abstract class MvxMessage
	{
		protected MvxMessage(object sender)
		{
			Sender = sender;
		}

		public object Sender { get; private set; }
	}
}
