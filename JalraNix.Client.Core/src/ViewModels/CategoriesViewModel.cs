/*
 * Loads the document categories once at construction, wraps each in a CategoryListItem for
 * binding, and on a tap logs an analytics event and opens the screen that suits the category's
 * type and platform.
 */
using JalraNix.Client.Core.Managers;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Shared.Models;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Core.ViewModels
{
	public class CategoriesViewModel
		: MvxViewModel
	{
		private List<CategoryListItem> _categories;
		private MvxCommand<CategoryListItem> _categoryClicked;

		public List<CategoryListItem> Categories
		{
			get {
				return _categories;
			}
			set {
				_categories = value;
				RaisePropertyChanged (() => Categories);
			}
		}

		public CategoriesViewModel ()
		{
			Update ();
		}

		private void Update ()
		{
			var data = DocumentManager.GetCategories ();

			Categories = new List<CategoryListItem> (data.Select(c => new CategoryListItem(c)));
		}

		public ICommand CategoryClicked {
			get {
				_categoryClicked = _categoryClicked ?? new MvxCommand<CategoryListItem>(NavigateToCategory);
				return _categoryClicked;
			}
		}

		/// <summary>
		/// Three routes. On Windows Store a "DateWise" category opens the document list with from
		/// set to "category". Elsewhere a "DateWise" category opens the date-wise view. Any other
		/// type opens the category view. Each route is keyed by the category's Id, and the Type
		/// check is a case-sensitive string match.
		/// </summary>
		private void NavigateToCategory(CategoryListItem category)
		{
			Mvx.Resolve<IAnalyticsService> ().SendEvent ("Category", "Navigate", category.Name, 0);
			if(Mvx.Resolve<IPlatformService> ().Platform == OS.WinStore && category.Type.Equals("DateWise"))
			{
				ShowViewModel<DocumentListViewModel>(new
					{
						id = category.Id,
						from = "category"
					});
			}
			else if(category.Type.Equals("DateWise"))
			{
				ShowViewModel<DatewiseViewModel>(new
					{
						categoryId = category.Id
					});
			}
			else
				ShowViewModel<CategoryViewModel> (new {
					categoryId = category.Id
				});
		}
	}
}
