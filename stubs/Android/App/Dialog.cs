// Stand-in for Mono.Android's Android.App.Dialog: a window over its activity showing one view; the shown
// dialogs are listed by Android.Host.Screen.Dialogs.
using System;
using Android.Content;
using Android.Views;

namespace Android.App
{
	public class Dialog : Java.Lang.Object
	{
		internal View contentView;

		public Dialog (Context context) { Context = context; }
		/// <summary>
		/// The theme is ignored here; Android applies it to the dialog's window.
		/// </summary>
		public Dialog (Context context, int theme) : this (context) { }

		public Context Context { get; private set; }
		public bool IsShowing { get; private set; }
		public event EventHandler DismissEvent;

		public void SetContentView (View view) { contentView = view; }
		public void SetContentView (int layoutResID) { contentView = LayoutInflater.From (Context).Inflate (layoutResID, null); }

		public View FindViewById (int id) { return contentView == null ? null : contentView.FindViewById (id); }
		public T FindViewById<T> (int id) where T : View { return FindViewById (id) as T; }

		public void Show ()
		{
			var activity = Context as Activity;
			// Without an activity nothing shows here; Android throws instead.
			if (IsShowing || activity == null)
				return;
			IsShowing = true;
			activity.shownDialogs.Add (this);
		}

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			((Activity) Context).shownDialogs.Remove (this);
			var handler = DismissEvent;
			if (handler != null)
				handler (this, EventArgs.Empty);
		}

		public void Cancel () { Dismiss (); }
	}
}
