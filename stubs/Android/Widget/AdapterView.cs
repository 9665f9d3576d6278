// Stand-in for Mono.Android's adapters and adapter views: IAdapter/IListAdapter/ISpinnerAdapter, BaseAdapter
// (NotifyDataSetChanged tells the observing views), Android.Database.DataSetObserver, AdapterView with
// ItemClick/ItemSelected, ListView (one child view per item, rebuilt from the adapter whenever its data
// changes) and Spinner (shows the selected item's view; SetSelection raises ItemSelected). The phone taps a
// list item with PerformItemClick(view, position, id) and picks a spinner value with SetSelection(position).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;

namespace Android.Database
{
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged () { }
	}
}

namespace Android.Widget
{
	public interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (DataSetObserver observer);
		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter { }

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) { return GetView (position, convertView, parent); }

		public void RegisterDataSetObserver (DataSetObserver observer) { observers.Add (observer); }
		public void UnregisterDataSetObserver (DataSetObserver observer) { observers.Remove (observer); }

		public void NotifyDataSetChanged ()
		{
			foreach (var o in observers.ToArray ())
				o.OnChanged ();
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}

		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id) : base (parent, view, position, id) { }
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public virtual int SelectedItemPosition { get { return -1; } }

		public bool PerformItemClick (View view, int position, long id)
		{
			var handler = ItemClick;
			if (handler == null)
				return false;
			handler (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		internal void RaiseItemSelected (View view, int position, long id)
		{
			var handler = ItemSelected;
			if (handler != null)
				handler (this, new ItemSelectedEventArgs (this, view, position, id));
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		sealed class Observer : DataSetObserver
		{
			readonly AdapterView<T> view;
			public Observer (AdapterView<T> view) { this.view = view; }
			public override void OnChanged () { view.OnDataChanged (); }
		}

		readonly Observer observer;
		T adapter;

		protected AdapterView (Context context) : base (context) { observer = new Observer (this); }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { observer = new Observer (this); }

		public virtual T Adapter {
			get { return adapter; }
			set {
				if (adapter != null)
					adapter.UnregisterDataSetObserver (observer);
				adapter = value;
				if (adapter != null)
					adapter.RegisterDataSetObserver (observer);
				OnDataChanged ();
			}
		}

		internal abstract void OnDataChanged ();
	}

	public abstract class AbsListView : AdapterView<IListAdapter>
	{
		protected AbsListView (Context context) : base (context) { }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context) { }
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>Lays the items out again: one child view per adapter item.</summary>
		internal override void OnDataChanged ()
		{
			RemoveAllViews ();
			// A view is built for every item with no convertView, whereas Android's ListView
			// builds only the rows on screen and recycles them.
			for (int i = 0; Adapter != null && i < Adapter.Count; i++)
				AddView (Adapter.GetView (i, null, this));
		}
	}

	public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
	{
		protected AbsSpinner (Context context) : base (context) { }
		protected AbsSpinner (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class Spinner : AbsSpinner
	{
		int selected = -1;

		public Spinner (Context context) : base (context) { }
		public Spinner (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public override int SelectedItemPosition { get { return selected; } }

		public void SetSelection (int position)
		{
			if (position == selected)
				return;
			selected = position;
			ShowSelected ();
			// ItemSelected is raised at once here, while Android's Spinner reports the change
			// after its next layout.
			RaiseItemSelected (GetChildAt (0), position, Adapter.GetItemId (position));
		}

		void ShowSelected ()
		{
			RemoveAllViews ();
			if (selected >= 0)
				AddView (Adapter.GetView (selected, null, this));
		}

		/// <summary>Keeps the selection in range; a first item gets selected, and reported, as Android does on layout.</summary>
		internal override void OnDataChanged ()
		{
			int count = Adapter == null ? 0 : Adapter.Count;
			bool first = selected < 0 && count > 0;
			selected = count == 0 ? -1 : Math.Min (Math.Max (selected, 0), count - 1);
			ShowSelected ();
			if (first)
				Android.OS.Looper.MainLooper.Enqueue (() => {
					if (selected == 0)
						RaiseItemSelected (GetChildAt (0), 0, Adapter.GetItemId (0));
				}, 0);
		}
	}
}
