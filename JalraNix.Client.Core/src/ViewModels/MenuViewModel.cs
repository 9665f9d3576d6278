/*
 * Builds the navigation drawer's item list from fixed entries, an optional matrix entry taken from
 * team settings and one entry per document category. It then gives each item an icon id from the
 * map passed to the constructor. A tap runs the OnClickExtra hook, records a page view under the
 * target view model's type name, and opens that view model with the item's launch parameters.
 */
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Windows.Input;
using System;
using Cirrious.CrossCore;
using JalraNix.Shared.Models;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Core.ViewModels
{
    public class MenuViewModel
        : MvxViewModel
    {
		private IDictionary<string, int> _menuIconMap;

		/// <summary>
		/// Defaults to a hook returning true when none is set.
		/// </summary>
		public Func<bool> OnClickExtra { get { return _onClickExtra ?? (() => true); }  set { _onClickExtra = value; } }

		private List<AppMenuItem> _menuItems;
		private MvxCommand<AppMenuItem> _itemClicked;
		readonly List<string> _catergoryDrawables = new List<string> {"glyph_telescope_900.png", 
			"glyph_glasses_860.png", "glyph_binoculars_878.png", "glyph_globe_715.png" };

		private IAnalyticsService _analytics;
		private Func<bool> _onClickExtra;

		public MenuViewModel (IDictionary<string, int> menuIconMap, IAnalyticsService analytics)
		{
			_menuIconMap = menuIconMap;
			_analytics = analytics;

			SetupMenuItems ();
		}

		public void SetupMenuItems()
		{
			_menuItems = new List<AppMenuItem> {
           		new AppMenuItem {Order = 1, DisplayName = "Find a specialist", DrawableName = "glyph_users_779.png", ViewModelType = typeof(SpecialistsViewModel) },
				new AppMenuItem {Order = 997, DisplayName = "Search", DrawableName = "glyph_search_708.png", ViewModelType = typeof(SearchViewModel) },
				new AppMenuItem {Order = 998, DisplayName = "Check for updates", DrawableName = "glyph_cloud_download_731.png", ViewModelType = typeof(UpdatesViewModel) },
				new AppMenuItem {Order = 999, DisplayName = "About", DrawableName = "glyph_info_724.png", ViewModelType = typeof(AboutViewModel) }
			};

			var settings = Mvx.Resolve<IDataService>().GetTeamSettings();
			if (settings.IsMatrixEnabled)
			{
				_menuItems.Insert(0, new AppMenuItem { Order = 0, DisplayName = settings.MatrixMenuTitle, DrawableName = "glyph_wrench_742.png", ViewModelType = typeof(MatrixViewModel) });
			}

			var categories = Managers.DocumentManager.GetCategories ();
			var offset = 2;
			// Categories are inserted from index 2 on, in the order returned. With the matrix
			// entry present they land after "Find a specialist"; without it, after "Search". Order
			// mirrors the insert index, not the fixed 997 to 999 values.
			foreach (var c in categories) {

				var order = offset - 2;
				// For a non-negative order this equals order % 4, so the four drawables repeat:
				// the fifth category, order 4, gets the first one again.
				order = Math.Min (order, order % _catergoryDrawables.Count);
				var catDrawable = _catergoryDrawables[order];

				// Categories with Id -1 or lower launch with no parameters.
				var launchParams = c.Id > -1 ? new {categoryId = c.Id} : null;
				Type viewModelType = c.Type.Equals("DateWise") ? typeof(DatewiseViewModel) : typeof(CategoryViewModel);
				_menuItems.Insert (offset, new AppMenuItem {Order = offset, CatName = c.Abbreviation, DisplayName = c.Name, ViewModelType = viewModelType, DrawableName = catDrawable, LaunchParams = launchParams});
				offset++;
			}

			foreach (var item in _menuItems) {
				// Names missing from the map get id 0.
				item.DrawableId = _menuIconMap.ContainsKey (item.DrawableName) ? _menuIconMap [item.DrawableName] : 0;
			}
		}

        public List<AppMenuItem> MenuItems
        {
            get
            {
                return _menuItems;
            }
        }

        public ICommand MenuItemClicked
        {
            get
            {
				_itemClicked = _itemClicked ?? new MvxCommand<AppMenuItem>(NavigateToItem);
				return _itemClicked;
            }
        }

		private void NavigateToItem(AppMenuItem item)
		{
			OnClickExtra ();

			_analytics.TrackPage (item.ViewModelType.Name);
			ShowViewModel (item.ViewModelType, item.LaunchParams);
		}

		public void NavigateToSearch()
		{
			ShowViewModel<SearchViewModel> ();
        }

		public void NavigateToSearch(string term)
		{
			ShowViewModel<SearchViewModel> (new {term = term}); 
		}
    }

	/// <summary>
	/// Plain data for one menu entry; SetupMenuItems fills in DrawableId from DrawableName.
	/// </summary>
	public class AppMenuItem
	{
		public int Order { get; set; }
		public string DisplayName { get; set; }
		public string DrawableName { get; set; }
		public int DrawableId { get; set; }
		public Type ViewModelType { get; set; }
		public object LaunchParams { get; set; }
		public string CatName { get; set; }
	}
}
