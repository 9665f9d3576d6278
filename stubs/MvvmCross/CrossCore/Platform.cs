// Stand-in for MvvmCross 3's Cirrious.CrossCore.Platform (MvxTrace), plus the folders and hand-off
// that the platform gives its plugins on this machine (MvxStandInHost: not an MvvmCross type).
using System;
using System.Diagnostics;

namespace Cirrious.CrossCore.Platform
{
	public static class MvxTrace
	{
		/// <summary>Writes "tag: message" to the trace listeners.</summary>
		public static void TaggedTrace(string tag, string message, params object[] args)
		{
			var text = args != null && args.Length > 0 ? string.Format(message, args) : message;
			Trace.WriteLine(tag + ": " + text);
		}
	}

	/// <summary>
	/// What the platform (the phone stand-in, or a test) tells the plugins: where the app's private
	/// storage and bundled assets are, and who receives what leaves the app (e-mail, web page, call).
	/// </summary>
	public static class MvxStandInHost
	{
		public static string DataFolder { get; set; }
		public static string AssetsFolder { get; set; }

		private static int _backgroundWork;

		/// <summary>True while work started through MvxAsyncDispatcher or an async Rest request runs (the phone waits for it).</summary>
		public static bool IsBusy
		{
			get { return System.Threading.Volatile.Read(ref _backgroundWork) > 0; }
		}

		internal static void BeginWork()
		{
			System.Threading.Interlocked.Increment(ref _backgroundWork);
		}

		internal static void EndWork()
		{
			System.Threading.Interlocked.Decrement(ref _backgroundWork);
		}

		/// <summary>Receives a kind ("email", "web", "call") and its text.</summary>
		public static Action<string, string> HandOut { get; set; }

		internal static void Send(string kind, string text)
		{
			var handOut = HandOut;
			if (handOut != null)
				handOut(kind, text);
			else
				MvxTrace.TaggedTrace("MvxStandInHost", "{0}: {1}", kind, text);
		}
	}
}
