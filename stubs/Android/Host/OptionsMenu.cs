// Not Android API: the stand-in's options menu (the action bar's items). One object serves both as
// Android.Views.IMenu/IMenuItem and as ActionBarSherlock's IMenu/IMenuItem, since Sherlock hands the
// activity's menu on to its listeners.
using System.Collections.Generic;
using Android.Views;
using Sherlock = Xamarin.ActionbarSherlockBinding.Views;

namespace Android.Host
{
	internal sealed class OptionsMenu : IMenu, Sherlock.IMenu
	{
		internal readonly List<OptionsMenuItem> items = new List<OptionsMenuItem> ();

		/// <summary>
		/// This menu returns a zero handle, so no Java peer backs it, unlike a menu that Android
		/// hands over.
		/// </summary>
		public System.IntPtr Handle { get { return System.IntPtr.Zero; } }

		public IMenuItem Add (string title)
		{
			var item = new OptionsMenuItem (0, title);
			items.Add (item);
			return item;
		}

		Sherlock.IMenuItem Sherlock.IMenu.Add (string title) { return (OptionsMenuItem) Add (title); }
		public int Size () { return items.Count; }
		public IMenuItem GetItem (int index) { return items [index]; }
	}

	internal sealed class OptionsMenuItem : IMenuItem, Sherlock.IMenuItem
	{
		/// <summary>android.R.id.home, the action bar's home icon.</summary>
		internal const int HomeId = 16908332;

		public OptionsMenuItem (int id, string title)
		{
			ItemId = id;
			Title = title;
			IsVisible = true;
		}

		public System.IntPtr Handle { get { return System.IntPtr.Zero; } }
		public int ItemId { get; private set; }
		public string Title { get; private set; }
		public Java.Lang.ICharSequence TitleFormatted { get { return new Java.Lang.CharSequence (Title); } }
		public bool IsVisible { get; private set; }
		public int IconResource { get; private set; }
		public int ShowAsAction { get; private set; }
		public View ActionView { get; private set; }
		public bool IsActionViewExpanded { get; private set; }

		public Sherlock.IMenuItem SetIcon (int iconRes) { IconResource = iconRes; return this; }
		public void SetShowAsAction (int actionEnum) { ShowAsAction = actionEnum; }
		public Sherlock.IMenuItem SetVisible (bool visible) { IsVisible = visible; return this; }
		public Sherlock.IMenuItem SetActionView (View view) { ActionView = view; return this; }

		public bool ExpandActionView ()
		{
			// Only the action view is checked here, whereas Android also requires the
			// collapse-action-view show-as-action flag and notifies an expand listener.
			if (ActionView == null)
				return false;
			IsActionViewExpanded = true;
			return true;
		}

		public bool CollapseActionView ()
		{
			if (!IsActionViewExpanded)
				return false;
			IsActionViewExpanded = false;
			return true;
		}

		public override string ToString () { return Title; }
	}
}
