// Stand-in for Mono.Android's Android.App.Activity: the life cycle callbacks (driven by Android.Host's
// activity manager), the content view inflated through the activity's LayoutInflater, view lookup over the
// window (content and attached views such as a SlidingMenu), the options menu, starting and finishing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public class Activity : Context
	{
		internal bool finishing, noHistory, created, started, stopped, resumed, menuRequested;
		internal string label;
		internal View contentView;
		internal readonly List<View> windowViews = new List<View> ();
		internal readonly List<Dialog> shownDialogs = new List<Dialog> ();
		internal readonly WindowToken token = new WindowToken ();
		internal OptionsMenu optionsMenu;
		internal Xamarin.ActionbarSherlockBinding.ActionBarSherlock sherlock;
		LayoutInflater inflater;

		public Activity () { }

		public Intent Intent { get; set; }
		public bool IsFinishing { get { return finishing; } }
		public Application Application { get { return Application.Current; } }
		public LayoutInflater LayoutInflater { get { return inflater = inflater ?? new LayoutInflater (this); } }

		public override void StartActivity (Intent intent) { ActivityManager.Start (intent); }
		public virtual void Finish () { ActivityManager.Finish (this); }

		public void RunOnUiThread (Action action)
		{
			if (Looper.MyLooper () != null)
				action ();
			else
				Looper.MainLooper.Enqueue (action, 0);
		}

		public virtual void SetContentView (int layoutResID) { SetContentView (LayoutInflater.Inflate (layoutResID, null)); }
		public virtual void SetContentView (View view) { contentView = view; }

		public View FindViewById (int id)
		{
			var found = contentView == null ? null : contentView.FindViewById (id);
			for (int i = 0; found == null && i < windowViews.Count; i++)
				found = windowViews [i].FindViewById (id);
			return found;
		}

		public T FindViewById<T> (int id) where T : View { return FindViewById (id) as T; }

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPostResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }

		public virtual bool OnCreateOptionsMenu (IMenu menu) { return true; }
		public virtual bool OnOptionsItemSelected (IMenuItem item) { return false; }
		public virtual bool OnMenuItemSelected (int featureId, IMenuItem item) { return OnOptionsItemSelected (item); }
		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e) { return false; }
		public virtual void OnBackPressed () { Finish (); }

		// --- driven by Android.Host.ActivityManager ---

		internal void PerformCreate ()
		{
			created = true;
			// OnCreate always gets null here; Android passes the Bundle saved by
			// OnSaveInstanceState when it recreates the activity.
			OnCreate (null);
		}

		internal void PerformRestart ()
		{
			if (stopped)
				OnRestart ();
		}

		internal void PerformStart ()
		{
			if (started)
				return;
			started = true;
			stopped = false;
			OnStart ();
		}

		internal void PerformResume ()
		{
			if (resumed)
				return;
			resumed = true;
			OnResume ();
			OnPostResume ();
			if (!menuRequested) {
				// The action bar asks for the options menu once the activity is shown.
				menuRequested = true;
				Looper.MainLooper.Enqueue (() => {
					var menu = new OptionsMenu ();
					if (!finishing && OnCreateOptionsMenu (menu))
						optionsMenu = menu;
				}, 0);
			}
		}

		internal void PerformPause ()
		{
			if (!resumed)
				return;
			resumed = false;
			OnPause ();
		}

		internal void PerformStop ()
		{
			if (!started)
				return;
			if (!finishing)
				OnSaveInstanceState (new Bundle ());
			started = false;
			stopped = true;
			OnStop ();
		}

		internal void PerformDestroy ()
		{
			if (!created)
				return;
			created = false;
			foreach (var d in shownDialogs.ToArray ())
				d.Dismiss ();
			OnDestroy ();
		}
	}
}
