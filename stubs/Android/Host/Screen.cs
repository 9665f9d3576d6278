// Not Android API: read-outs of what the phone shows, for a console phone and tests: the current activity's
// content view, action bar title, options menu, sliding menu, shown dialogs, and what an ImageView or a
// WebView displays.
using System.Collections.Generic;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
	public static class Screen
	{
		/// <summary>The view set by SetContentView on the current activity.</summary>
		public static View ContentView { get { var a = Device.CurrentActivity; return a == null ? null : a.contentView; } }

		/// <summary>The action bar's title: Sherlock's action bar when the activity wraps one, else the [Activity] Label.</summary>
		public static string ActionBarTitle {
			get {
				var a = Device.CurrentActivity;
				if (a == null)
					return null;
				return a.sherlock != null ? a.sherlock.ActionBar.Title : a.label;
			}
		}

		/// <summary>The current activity's options menu (Size/GetItem), null before it is created.</summary>
		public static IMenu OptionsMenu { get { var a = Device.CurrentActivity; return a == null ? null : a.optionsMenu; } }

		/// <summary>The SlidingMenu attached to the current activity, if any (Menu, IsMenuShowing).</summary>
		public static Com.Slidingmenu.Lib.SlidingMenu SlidingMenu {
			get {
				var a = Device.CurrentActivity;
				if (a != null)
					foreach (var v in a.windowViews)
						if (v is Com.Slidingmenu.Lib.SlidingMenu s)
							return s;
				return null;
			}
		}

		/// <summary>The dialogs shown over the current activity, the top one last.</summary>
		public static IReadOnlyList<Android.App.Dialog> Dialogs {
			get { var a = Device.CurrentActivity; return a == null ? new Android.App.Dialog [0] : a.shownDialogs.ToArray (); }
		}

		/// <summary>The view a dialog shows.</summary>
		public static View DialogView (Android.App.Dialog dialog) { return dialog.contentView; }

		/// <summary>The view a dialog shows (its SetContentView), or null.</summary>
		public static View ContentViewOf (Android.App.Dialog dialog) { return dialog.contentView; }

		/// <summary>"drawable/name" for a resource image, "bitmap:source" for a bitmap, null when empty.</summary>
		public static string ImageOf (ImageView view)
		{
			if (view.bitmap != null)
				return "bitmap:" + view.bitmap.source;
			if (view.resource != 0) {
				var n = Device.Resources.NameOf (view.resource);
				return n.type + "/" + n.name;
			}
			return null;
		}

		/// <summary>The markup a WebView was given (LoadData / LoadDataWithBaseURL), or null.</summary>
		public static string WebContentOf (WebView view) { return view.data; }
		public static string WebBaseUrlOf (WebView view) { return view.baseUrl; }
	}
}
