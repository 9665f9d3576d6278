// Stand-in for ActionBarSherlock's binding (Xamarin.ActionbarSherlockBinding): Wrap(activity) gives the
// activity an action bar (title, icon, display flags; Android.Host.Screen.ActionBarTitle shows the title);
// DispatchCreateOptionsMenu / DispatchOptionsItemSelected hand the activity's options menu and its selected
// items to the activity's Sherlock listeners.
using Android.App;

namespace Xamarin.ActionbarSherlockBinding
{
	public class ActionBarSherlock : Java.Lang.Object
	{
		public interface IOnCreateOptionsMenuListener
		{
			bool OnCreateOptionsMenu (Views.IMenu menu);
		}

		public interface IOnOptionsItemSelectedListener
		{
			bool OnOptionsItemSelected (Views.IMenuItem item);
		}

		readonly Activity activity;

		ActionBarSherlock (Activity activity)
		{
			this.activity = activity;
			ActionBar = new App.ActionBar ();
		}

		public static ActionBarSherlock Wrap (Activity activity)
		{
			return activity.sherlock = new ActionBarSherlock (activity);
		}

		public App.ActionBar ActionBar { get; private set; }
		public int UiOptions { get; private set; }

		public void SetUiOptions (int uiOptions) { UiOptions = uiOptions; }
		public void SetTitle (string title) { ActionBar.SetTitle (title); }

		public bool DispatchCreateOptionsMenu (Android.Views.IMenu menu)
		{
			var listener = activity as IOnCreateOptionsMenuListener;
			// The menu is cast, not wrapped as ActionBarSherlock does, so it must implement the
			// Sherlock IMenu too or this throws InvalidCastException.
			return listener != null && listener.OnCreateOptionsMenu ((Views.IMenu) menu);
		}

		public bool DispatchOptionsItemSelected (Android.Views.IMenuItem item)
		{
			var listener = activity as IOnOptionsItemSelectedListener;
			// The same cast applies here: the item must also implement the Sherlock IMenuItem.
			return listener != null && listener.OnOptionsItemSelected ((Views.IMenuItem) item);
		}
	}
}

namespace Xamarin.ActionbarSherlockBinding.App
{
	public class ActionBar : Java.Lang.Object
	{
		public string Title { get; private set; }
		public int Icon { get; private set; }
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public bool HomeButtonEnabled { get; private set; }
		public bool DisplayShowTitleEnabled { get; private set; }

		public void SetTitle (string title) { Title = title; }
		public void SetIcon (int resId) { Icon = resId; }
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) { DisplayHomeAsUpEnabled = showHomeAsUp; }
		public void SetHomeButtonEnabled (bool enabled) { HomeButtonEnabled = enabled; }
		public void SetDisplayShowTitleEnabled (bool showTitle) { DisplayShowTitleEnabled = showTitle; }
	}
}

namespace Xamarin.ActionbarSherlockBinding.Views
{
	public interface IMenu : Android.Runtime.IJavaObject
	{
		IMenuItem Add (string title);
	}

	public interface IMenuItem : Android.Runtime.IJavaObject
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		Android.Views.View ActionView { get; }
		IMenuItem SetIcon (int iconRes);
		void SetShowAsAction (int actionEnum);
		IMenuItem SetVisible (bool visible);
		IMenuItem SetActionView (Android.Views.View view);
		bool ExpandActionView ();
		bool CollapseActionView ();
	}
}
