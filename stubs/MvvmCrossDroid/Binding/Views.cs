// Stand-in for MvvmCross 3's bindable Android views (Cirrious.MvvmCross.Binding.Droid.Views): the
// adapter that inflates an item template per item, bound to that item; MvxListView (ItemsSource,
// ItemClick command) and MvxSpinner (ItemsSource, two-way SelectedItem).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
	/// <summary>
	/// Lists and spinners are filled with one bound view per item. The adapter copies ItemsSource
	/// into a list, and it copies it again on the main thread whenever an observable source
	/// changes; each copy clears all item bindings. A recycled view this adapter made keeps its
	/// view and only gets the new item as its DataContext. Otherwise the template is inflated, or a
	/// TextView showing ToString is made when no template is set. The list view turns native clicks
	/// into the ItemClick command. The spinner raises SelectedItemChanged only when the chosen item
	/// changes, and moves to the selected item when SelectedItem or ItemsSource is set.
	/// </summary>
	public class MvxAdapter : BaseAdapter
	{
		private readonly Context _context;
		private IEnumerable _itemsSource;
		private List<object> _items = new List<object>();
		private readonly ConditionalWeakTable<View, IMvxBindingContext> _itemContexts = new ConditionalWeakTable<View, IMvxBindingContext>();

		public MvxAdapter(Context context)
		{
			_context = context;
		}

		public int ItemTemplateId { get; set; }
		public int DropDownItemTemplateId { get; set; }

		public IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set
			{
				var old = _itemsSource as INotifyCollectionChanged;
				if (old != null)
					old.CollectionChanged -= OnCollectionChanged;
				_itemsSource = value;
				var observable = value as INotifyCollectionChanged;
				if (observable != null)
					observable.CollectionChanged += OnCollectionChanged;
				Refresh();
			}
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(Refresh);
		}

		private void Refresh()
		{
			_items = _itemsSource == null ? new List<object>() : _itemsSource.Cast<object>().ToList();
			foreach (var pair in _itemContexts)
				pair.Value.ClearAllBindings();
			_itemContexts.Clear();
			NotifyDataSetChanged();
		}

		public override int Count
		{
			get { return _items.Count; }
		}

		public object GetRawItem(int position)
		{
			return position >= 0 && position < _items.Count ? _items[position] : null;
		}

		public int GetPosition(object item)
		{
			return _items.IndexOf(item);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return GetBoundView(position, convertView, parent, ItemTemplateId);
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return GetBoundView(position, convertView, parent, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);
		}

		/// <summary>Reuses a view made here before by giving it the new item; else inflates the template bound to the item.</summary>
		private View GetBoundView(int position, View convertView, ViewGroup parent, int templateId)
		{
			var item = GetRawItem(position);
			IMvxBindingContext itemContext;
			if (convertView != null && _itemContexts.TryGetValue(convertView, out itemContext))
			{
				itemContext.DataContext = item;
				return convertView;
			}
			if (templateId == 0)
			{
				var text = new TextView(_context);
				text.Text = item == null ? "" : item.ToString();
				return text;
			}
			itemContext = new MvxBindingContext(item);
			var view = MvxBindingInflater.Inflate(_context, itemContext, templateId, null);
			_itemContexts.AddOrUpdate(view, itemContext);
			return view;
		}
	}

	public class MvxListView : ListView
	{
		public MvxListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var adapter = new MvxAdapter(context) { ItemTemplateId = MvxAndroidBindingResources.ReadLayoutId(context, attrs, "MvxItemTemplate") };
			Adapter = adapter;
			base.ItemClick += (sender, e) =>
			{
				var command = ItemClick;
				var item = adapter.GetRawItem(e.Position);
				if (command != null && command.CanExecute(item))
					command.Execute(item);
			};
		}

		private MvxAdapter MvxAdapter
		{
			get { return (MvxAdapter)Adapter; }
		}

		public IEnumerable ItemsSource
		{
			get { return MvxAdapter.ItemsSource; }
			set { MvxAdapter.ItemsSource = value; }
		}

		public int ItemTemplateId
		{
			get { return MvxAdapter.ItemTemplateId; }
			set { MvxAdapter.ItemTemplateId = value; }
		}

		public new ICommand ItemClick { get; set; }
	}

	public class MvxSpinner : Spinner
	{
		private object _selectedItem;

		public MvxSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Adapter = new MvxAdapter(context)
			{
				ItemTemplateId = MvxAndroidBindingResources.ReadLayoutId(context, attrs, "MvxItemTemplate"),
				DropDownItemTemplateId = MvxAndroidBindingResources.ReadLayoutId(context, attrs, "MvxDropDownItemTemplate")
			};
			ItemSelected += (sender, e) =>
			{
				var item = MvxAdapter.GetRawItem(e.Position);
				if (Equals(item, _selectedItem))
					return;
				_selectedItem = item;
				var handler = SelectedItemChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			};
		}

		private MvxAdapter MvxAdapter
		{
			get { return (MvxAdapter)Adapter; }
		}

		public IEnumerable ItemsSource
		{
			get { return MvxAdapter.ItemsSource; }
			set
			{
				MvxAdapter.ItemsSource = value;
				ShowSelectedItem();
			}
		}

		/// <summary>The chosen item; set from the source it selects the matching position.</summary>
		public new object SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				_selectedItem = value;
				ShowSelectedItem();
			}
		}

		public event EventHandler SelectedItemChanged;

		private void ShowSelectedItem()
		{
			var position = MvxAdapter.GetPosition(_selectedItem);
			if (position >= 0 && position != SelectedItemPosition)
				SetSelection(position);
		}
	}
}
