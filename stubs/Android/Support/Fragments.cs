// Stand-in for Android.Support.V4.App's FragmentActivity, Fragment, DialogFragment, FragmentManager and
// FragmentTransaction. Commit and CommitAllowingStateLoss post the transaction to the main looper, as Android
// does (ExecutePendingTransactions runs it at once). An added fragment is brought to its activity's state:
// OnAttach, OnCreate, OnCreateView (its view goes into the container view found by id in the activity's
// window), OnActivityCreated, OnStart, OnResume; removal runs OnPause, OnStop, OnDestroyView (the view leaves
// the container), OnDestroy, OnDetach. A DialogFragment's view goes into its Dialog, shown while started.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity
	{
		FragmentManager fragments;

		public FragmentManager SupportFragmentManager { get { return fragments = fragments ?? new FragmentManager (this); } }

		protected override void OnCreate (Bundle savedInstanceState) { base.OnCreate (savedInstanceState); SupportFragmentManager.MoveTo (Fragment.Created); }
		protected override void OnStart () { base.OnStart (); SupportFragmentManager.MoveTo (Fragment.Started); }
		protected override void OnPostResume () { base.OnPostResume (); OnResumeFragments (); }
		protected virtual void OnResumeFragments () { SupportFragmentManager.MoveTo (Fragment.Resumed); }
		protected override void OnPause () { base.OnPause (); SupportFragmentManager.MoveTo (Fragment.Started); }
		protected override void OnStop () { base.OnStop (); SupportFragmentManager.MoveTo (Fragment.Created); }
		protected override void OnDestroy () { base.OnDestroy (); SupportFragmentManager.MoveTo (Fragment.Initializing); }
	}

	public class Fragment : Java.Lang.Object
	{
		internal const int Initializing = 0, Created = 1, Started = 2, Resumed = 3;
		internal int state;

		public Fragment () { }

		public FragmentActivity Activity { get; internal set; }
		public FragmentManager FragmentManager { get; internal set; }
		public View View { get; internal set; }
		public string Tag { get; internal set; }
		public int Id { get; internal set; }
		public bool IsAdded { get { return FragmentManager != null && FragmentManager.added.Contains (this); } }

		public virtual void OnAttach (Activity activity) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }

		internal void MoveTo (int target)
		{
			while (state < target) {
				if (state == Initializing) {
					Activity = FragmentManager.activity;
					OnAttach (Activity);
					// Every fragment callback here gets a null Bundle, unlike Android, which
					// passes the saved state when the activity is recreated.
					OnCreate (null);
					CreateView ();
					OnActivityCreated (null);
				} else if (state == Created)
					OnStart ();
				else
					OnResume ();
				state++;
				if (state == Started)
					AfterStart ();
			}
			while (state > target) {
				if (state == Resumed)
					OnPause ();
				else if (state == Started)
					OnStop ();
				else {
					DestroyView ();
					OnDestroy ();
					OnDetach ();
					Activity = null;
				}
				state--;
			}
		}

		internal virtual void AfterStart () { }

		internal virtual void CreateView ()
		{
			var container = Id == 0 ? null : Activity.FindViewById (Id) as ViewGroup;
			if (Id != 0 && container == null)
				throw new ArgumentException ("No view found for id 0x" + Id.ToString ("x") + " for fragment " + GetType ().Name);
			View = OnCreateView (Activity.LayoutInflater, container, null);
			if (View != null && container != null)
				container.AddView (View);
		}

		internal virtual void DestroyView ()
		{
			var parent = View == null ? null : View.Parent as ViewGroup;
			if (parent != null)
				parent.RemoveView (View);
			OnDestroyView ();
			View = null;
		}
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) { return new Dialog (Activity); }

		/// <summary>
		/// This overload returns nothing here, while the library's returns the commit's identifier.
		/// </summary>
		public void Show (FragmentTransaction transaction, string tag)
		{
			transaction.Add (this, tag);
			transaction.Commit ();
		}

		public void Show (FragmentManager manager, string tag) { Show (manager.BeginTransaction (), tag); }

		public void Dismiss ()
		{
			if (Dialog != null)
				Dialog.Dismiss ();
		}

		internal override void CreateView ()
		{
			Dialog = OnCreateDialog (null);
			View = OnCreateView (Activity.LayoutInflater, null, null);
			if (View != null)
				Dialog.SetContentView (View);
			// Dismissed, by Dismiss or by the back key: the fragment is removed.
			Dialog.DismissEvent += (s, e) => {
				if (IsAdded)
					FragmentManager.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
			};
		}

		internal override void AfterStart () { Dialog.Show (); }

		internal override void DestroyView ()
		{
			var dialog = Dialog;
			base.DestroyView ();
			Dialog = null;
			dialog.Dismiss ();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		internal readonly FragmentActivity activity;
		internal readonly List<Fragment> added = new List<Fragment> ();
		readonly Queue<List<Action>> pending = new Queue<List<Action>> ();
		int state;

		internal FragmentManager (FragmentActivity activity) { this.activity = activity; }

		public FragmentTransaction BeginTransaction () { return new FragmentTransaction (this); }
		public Fragment FindFragmentByTag (string tag) { return added.LastOrDefault (f => f.Tag == tag); }
		public Fragment FindFragmentById (int id) { return added.LastOrDefault (f => f.Id == id); }

		public bool ExecutePendingTransactions ()
		{
			bool any = false;
			while (pending.Count > 0) {
				foreach (var op in pending.Dequeue ())
					op ();
				any = true;
			}
			return any;
		}

		internal void Enqueue (List<Action> ops)
		{
			pending.Enqueue (ops);
			Looper.MainLooper.Enqueue (() => ExecutePendingTransactions (), 0);
		}

		internal void MoveTo (int target)
		{
			state = target;
			foreach (var f in added.ToArray ())
				f.MoveTo (target);
		}

		internal void Add (Fragment fragment, int containerViewId, string tag)
		{
			fragment.FragmentManager = this;
			fragment.Id = containerViewId;
			fragment.Tag = tag ?? fragment.Tag;
			added.Add (fragment);
			fragment.MoveTo (state);
		}

		internal void Remove (Fragment fragment)
		{
			if (!added.Remove (fragment))
				return;
			fragment.MoveTo (Fragment.Initializing);
			fragment.FragmentManager = null;
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new List<Action> ();

		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Add (Fragment fragment, string tag) { return Add (0, fragment, tag); }
		public FragmentTransaction Add (int containerViewId, Fragment fragment) { return Add (containerViewId, fragment, null); }

		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag)
		{
			ops.Add (() => manager.Add (fragment, containerViewId, tag));
			return this;
		}

		public FragmentTransaction Replace (int containerViewId, Fragment fragment) { return Replace (containerViewId, fragment, null); }

		public FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag)
		{
			ops.Add (() => {
				foreach (var f in manager.added.Where (f => f.Id == containerViewId && f != fragment).ToList ())
					manager.Remove (f);
				if (!manager.added.Contains (fragment))
					manager.Add (fragment, containerViewId, tag);
			});
			return this;
		}

		public FragmentTransaction Remove (Fragment fragment)
		{
			ops.Add (() => manager.Remove (fragment));
			return this;
		}

		/// <summary>
		/// Commit always returns 0 here and checks neither whether it was already called nor
		/// whether the activity's state was saved. Android returns a negative number unless the
		/// transaction was added to the back stack, and throws in those two cases.
		/// </summary>
		public int Commit ()
		{
			manager.Enqueue (ops);
			return 0;
		}

		/// <summary>
		/// Since Commit here makes no saved-state check, this is the same call; in Android it
		/// differs from Commit only by skipping that check.
		/// </summary>
		public int CommitAllowingStateLoss () { return Commit (); }
	}
}
