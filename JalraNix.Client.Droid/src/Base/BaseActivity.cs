/*
 * Serves as the abstract activity for the app's pages: one window with an ActionBarSherlock action
 * bar, a sliding side menu holding a MenuFragment, and a content frame whose fragment is swapped
 * for each view model shown. OnCreate sets the layout and runs Setup, and OnResumeFragments loads
 * the menu fragment and shows the current ViewModel. Show looks up the fragment type and title
 * that Register stored for the view model's type, replaces the content fragment on the main looper
 * and pushes the model onto a static view stack, which OnBackPressed pops. Action bar items are
 * matched by title in HandleOptionSelected and routed to DocumentViewModel commands or to menu
 * navigation. A view model type must be registered before Show can display it.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Text;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Cirrious.MvvmCross.Droid.Fragging;
using Cirrious.MvvmCross.Droid.Fragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using Xamarin.ActionbarSherlockBinding;
using Xamarin.ActionbarSherlockBinding.Views;
using InputMethods = Android.Views.InputMethods;
using Com.Slidingmenu.Lib;

using JalraNix.Client.Core.Utility;
using JalraNix.Client.Core.ViewModels;
using JalraNix.Client.Droid.Fragments;

namespace JalraNix.Client.Droid.Base
{
	public abstract class BaseActivity : MvxFragmentActivity,
	    ActionBarSherlock.IOnCreateOptionsMenuListener, 
	    ActionBarSherlock.IOnOptionsItemSelectedListener,
	    IFragmentHost, 
	    SearchView.IOnQueryTextListener
	{
		private static readonly string LOG_TAG = "Base Activity";
		private string _versionName;

		protected ActionBarSherlock mSherlock;
		protected SlidingMenu mMenu;

		/// <summary>
		/// Defaults the layout to Main; a subclass can change it with SetContentViewId any time
		/// before OnCreate reads it. Instances of the two reusable types are taken back from the
		/// view stack rather than shown fresh. The Sherlock wrapper is made here so every later
		/// lifecycle callback can use it.
		/// </summary>
		protected BaseActivity() {
			this.mLayoutResId = Resource.Layout.Main;
			this.mIsRunning = false;

			TypeFragementExtras = new Dictionary<Type, Tuple<string>>();
			vmTypeFragmentTypeDictionary = new Dictionary<Type, Type>();
			var vms = new List<Type> ();
			vms.Add(typeof(MatrixViewModel));
			vms.Add(typeof (SpecialistsViewModel));
			resusableViewModels = vms;

			mSherlock = ActionBarSherlock.Wrap (this);
		}

		protected static bool _CrashHandlerRegistered = false;

		protected int mLayoutResId;
		private bool mIsRunning;
		protected MvxFragment mMenuFragment;
		protected MvxFragment mActiveFragment;
		protected MenuViewModel menuViewModel;

		private Xamarin.ActionbarSherlockBinding.Views.IMenuItem _shareMenu;
		private Xamarin.ActionbarSherlockBinding.Views.IMenuItem _searchMenu;
		private Xamarin.ActionbarSherlockBinding.Views.IMenuItem _upMenuItem;
		private Xamarin.ActionbarSherlockBinding.Views.IMenuItem _downMenuItem;
		private SearchView _searchView;
		/// <summary>
		/// Maps a view model type to a one-item tuple holding its title label; filled by Register
		/// and read by SetupTitle.
		/// </summary>
		private Dictionary<Type, Tuple<string>> TypeFragementExtras;
		/// <summary>
		/// Maps a view model type to the fragment type Show instantiates; a type missing here makes
		/// Show return false.
		/// </summary>
		private Dictionary<Type, Type> vmTypeFragmentTypeDictionary;
		/// <summary>
		/// View model types for which LoadExistingViewModel reuses an instance already on the view
		/// stack.
		/// </summary>
		private List<Type> resusableViewModels;

		public bool IsRunning { get { return mIsRunning; } }

		public void SetContentViewId(int layoutResId)
		{
			mLayoutResId = layoutResId;
		}

		/// <summary>
		/// Needs the sliding menu built by SetupMenu; false sets TouchmodeNone so swiping no longer
		/// opens the menu, true restores full-screen swiping.
		/// </summary>
		public void SetMenuSlidingEnabled(bool enabled)
		{
			mMenu.TouchModeAbove = !enabled ? SlidingMenu.TouchmodeNone : SlidingMenu.TouchmodeFullscreen;
		}

		/// <summary>
		/// The sliding menu already exists from OnCreate, so Setup skips SetupMenu; it still
		/// re-resolves the menu view model and re-applies the action bar options.
		/// </summary>
		protected override void OnRestart ()
		{
			Android.Util.Log.Info(LOG_TAG, "OnRestart - " + this.GetType().ToString());
			mIsRunning = true;
			base.OnRestart();
			this.Setup(shouldMenuSetup: false);
		}

		protected override void OnCreate (Bundle bundle) 
		{
			Android.Util.Log.Info(LOG_TAG, "OnCreate - " + this.GetType().ToString());
			mIsRunning = true;
			base.OnCreate (bundle);
			// The layout is set before Setup builds the sliding menu.
			SetContentView (mLayoutResId);
			this.Setup();
		}

		private void Setup(bool shouldMenuSetup = true)
		{
			SetupMenuFragment();
			SetupActionBar();
			if (shouldMenuSetup)
				SetupMenu();
		}

		private void SetupMenuFragment()
		{
			menuViewModel = Mvx.Resolve<MenuViewModel>();
			// Setup runs this before SetupMenu, so mMenu may still be null when this is assigned;
			// the check happens only when a menu item is clicked.
			menuViewModel.OnClickExtra = () => { 
				if (mMenu != null)
					mMenu.Toggle();
				return true;
			};

			// The same MenuFragment is kept across restarts and only rebound to the newly resolved
			// view model.
			if (mMenuFragment == null)
				mMenuFragment = new MenuFragment () { 
					ViewModel = menuViewModel
				}; 
			else
				mMenuFragment.ViewModel = menuViewModel;
		}

		protected override void OnStart ()
		{
			Android.Util.Log.Info (LOG_TAG, "OnStart - " + this.GetType().ToString());
			Android.Util.Log.Info (LOG_TAG, "View Model:  - " + base.ViewModel.GetType ());

			// Read here so Show can put it on the About page.
			_versionName = this.PackageManager.GetPackageInfo (this.PackageName, 0).VersionName;

			base.OnStart ();
			this.CheckForUpdates ();
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			Android.Util.Log.Info (LOG_TAG, "OnSaveInstanceState - " + this.GetType().ToString());
			outState.PutString ("TEST", "TEST");
			base.OnSaveInstanceState (outState);
		}

		/// <summary>
		/// After fragments resume, the menu fragment is placed and the current ViewModel is shown
		/// again with addToBackStack true; AddViewToStack skips the push if that model is already
		/// on top.
		/// </summary>
		protected override void OnResumeFragments ()
		{
			base.OnResumeFragments();

			LoadMenuFragment();
			SetupTitle(base.ViewModel.GetType());
			Show(base.ViewModel, true);
		}

		protected override void OnResume ()
		{
			Android.Util.Log.Info (LOG_TAG, "OnResume - " + this.GetType().ToString());
			mIsRunning = true;
			base.OnResume ();
		}

		#region Crashes & Updates

		void CheckForCrashes()
		{            
		}

		void CheckForUpdates()   
		{
		}

		#endregion

		protected override void OnStop ()
		{
			mIsRunning = false;
			base.OnStop ();
		}

		protected override void OnPause ()
		{
			Android.Util.Log.Info (LOG_TAG, "OnPause - " + this.GetType().ToString());
			mIsRunning = false;
			base.OnPause ();
		}

		private void SetupActionBar()
		{
			// show the up indicator and make it work
			mSherlock.SetUiOptions (0);
			mSherlock.ActionBar.SetIcon (Resource.Drawable.menu_icon);
			mSherlock.ActionBar.SetDisplayHomeAsUpEnabled(true);
			mSherlock.ActionBar.SetHomeButtonEnabled(true);

			// show the title
			mSherlock.ActionBar.SetDisplayShowTitleEnabled(true);
		}

		/// <summary>
		/// The menu's frame layout supplies the menu_frame container that LoadMenuFragment fills.
		/// </summary>
		private void SetupMenu()
		{
			mMenu = new SlidingMenu (this);

			// config the SlidingMenu
			mMenu.TouchModeAbove = SlidingMenu.TouchmodeFullscreen;
			mMenu.SetShadowWidthRes(Resource.Dimension.shadow_width);
			mMenu.SetShadowDrawable(Resource.Drawable.shadow);
			mMenu.SetBehindOffsetRes(Resource.Dimension.slidingmenu_offset);
			mMenu.SetFadeDegree(0.35f);

			// attach the SlidingMenu to the Activity
			mMenu.AttachToActivity(this, SlidingMenu.SlidingWindow);

			// provide the SlidingMenu a layout
			mMenu.SetMenu(Resource.Layout.menu_frame);
		}

		private void LoadMenuFragment()
		{
			// Posted to the main looper so the transaction runs after the current callback;
			// CommitAllowingStateLoss keeps a commit after state is saved from throwing.
			new Handler (Looper.MainLooper).Post(() =>
				{
					var ft = SupportFragmentManager.BeginTransaction ();
					ft.Replace(Resource.Id.menu_frame, mMenuFragment);
					ft.CommitAllowingStateLoss ();
				});
		}

		/// <summary>
		/// Forwarded to Sherlock, which calls back the Sherlock-typed overload below.
		/// </summary>
		public override bool OnCreateOptionsMenu (Android.Views.IMenu menu) {        
			return mSherlock.DispatchCreateOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (Android.Views.IMenuItem item) {    
			Android.Util.Log.Debug(LOG_TAG, "OnOptionsItemSelected - id: " + item.ItemId);
			return mSherlock.DispatchOptionsItemSelected (item);
		}

		public bool OnCreateOptionsMenu(Xamarin.ActionbarSherlockBinding.Views.IMenu menu)
		{            
			// Items are added by title with no explicit id, so HandleOptionSelected tells them
			// apart by title. SetupSearchView at the end needs _searchMenu to be set first.
			_upMenuItem = menu.Add("Previous");
			_upMenuItem.SetIcon (Resource.Drawable.ic_keyboard_arrow_up_black_48dp);
			// Previous and Next are always shown; Share and Search are shown if there is room and
			// collapse their action view.
			_upMenuItem.SetShowAsAction ((int)ShowAsAction.Always);
			_downMenuItem = menu.Add("Next");
			_downMenuItem.SetIcon (Resource.Drawable.ic_keyboard_arrow_down_black_48dp);
			_downMenuItem.SetShowAsAction ((int)ShowAsAction.Always);
			_shareMenu = menu.Add ("Share");
			_shareMenu.SetIcon(Resource.Drawable.ic_share_black_48dp);
			_shareMenu.SetShowAsAction ((int)(ShowAsAction.IfRoom | ShowAsAction.CollapseActionView));
			_searchMenu = menu.Add ("Search");
			_searchMenu.SetIcon(Resource.Drawable.ic_search_black_48dp);
			_searchMenu.SetShowAsAction ((int)(ShowAsAction.IfRoom | ShowAsAction.CollapseActionView));

			SetArticleNavigationVisibility(base.ViewModel.GetType());
			SetupSearchView();

			return true;
		}


		public bool OnOptionsItemSelected (Xamarin.ActionbarSherlockBinding.Views.IMenuItem item)
		{  
			Android.Util.Log.Debug (LOG_TAG, "OnOptionsItemSelected title:" + item.TitleFormatted + "  ---  itemid:" + item.ItemId);

			// All three item-selected entry points reduce the item to title and id and share
			// HandleOptionSelected.
			var title = item.TitleFormatted.ToString();
			var id = item.ItemId;
			return HandleOptionSelected (title, id);         
		}

		public bool OnMenuItemSelected (int featureId, Xamarin.ActionbarSherlockBinding.Views.IMenuItem item){
			Android.Util.Log.Debug (LOG_TAG, "OnMenuItemSelected ( SAB ) title:" + item.TitleFormatted + "  ---  itemid:" + item.ItemId);

			var title = item.TitleFormatted.ToString();
			var id = item.ItemId;
			return HandleOptionSelected (title, id);         
		}

		public override bool OnMenuItemSelected (int featureId, Android.Views.IMenuItem item)
		{
			Android.Util.Log.Debug (LOG_TAG, "OnMenuItemSelected title:" + item.TitleFormatted + "  ---  itemid:" + item.ItemId);

			var title = item.TitleFormatted.ToString();
			var id = item.ItemId;
			return HandleOptionSelected (title, id);  
		}

		bool HandleOptionSelected(string title, int id)
		{            
			// Items added by title alone get id 0, so only the action bar's own Search item opens
			// the search page here. Previous, Next and Share cast ViewModel to DocumentViewModel;
			// SetArticleNavigationVisibility shows them only on that page.
			title = title.ToLower ().Trim ();
			if (title == "search" && id == 0) {	
				((MenuViewModel)mMenuFragment.ViewModel).NavigateToSearch();
				return true;
			}

			switch (title.ToLower().Trim())
			{
			case "previous":
				((DocumentViewModel)ViewModel).PrevDocumentClicked.Execute(null);
				break;

			case "next":
				((DocumentViewModel)ViewModel).NextDocumentClicked.Execute(null);
				break;

			case "share":
				((DocumentViewModel)ViewModel).DoShareDocument();
				break;

			// Any other title toggles the sliding menu. The method returns true in every case, so
			// the event counts as handled.
			default:	

				mMenu.Toggle();
				break;
			}

			return true;
		}

		/// <summary>
		/// Searches on every non-blank change, so typing updates the search page's term as the user
		/// types.
		/// </summary>
		public bool OnQueryTextChange(string newText)
		{
			if (!string.IsNullOrWhiteSpace(newText))
				Search(newText);

			return true;
		}

		/// <summary>
		/// Hides the soft keyboard using the search field's window token; a NullReferenceException
		/// from a missing action view or field is traced and the search still runs.
		/// </summary>
		public bool OnQueryTextSubmit(string query)
		{
			try
			{
				var androidGlobal = Mvx.Resolve<IMvxAndroidGlobals>();
				var im = (Android.Views.InputMethods.InputMethodManager)androidGlobal.ApplicationContext.GetSystemService(Context.InputMethodService);
				var et = this._searchMenu.ActionView.FindViewById<EditText>(Resource.Id.search_src_text);
				im.HideSoftInputFromWindow(et.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
			}
			catch(System.NullReferenceException nex)
			{
				JalraNixTrace.Trace(nex.Message, nex.StackTrace);
			}

			this._searchMenu.CollapseActionView();

			Search(query);

			return true;
		}

		/// <summary>
		/// On the search page the term is set in place; on any other page the menu view model
		/// navigates to search with the query. Does nothing while ViewModel is null.
		/// </summary>
		private void Search(string query)
		{ 
			if (this.ViewModel == null) return;

			if (this.ViewModel.GetType () == typeof(SearchViewModel)) {
				((SearchViewModel)ViewModel).SearchTerm = query;
			} else {
				((MenuViewModel)mMenuFragment.ViewModel).NavigateToSearch(query);
			}
		}

		/// <summary>
		/// A new SearchView is made each time the options menu is created. On the search page it is
		/// expanded while there are no results and prefilled with the current term, which also goes
		/// into the title; on other pages it is collapsed.
		/// </summary>
		private void SetupSearchView()
		{
			// setup the search field
			_searchView = new SearchView(this);
			_searchView.SetQueryHint("Search for documents...");
			_searchView.SetOnQueryTextListener(this);
			_searchView.SetIconifiedByDefault(true);
			this._searchMenu.SetActionView(_searchView);

			if (base.ViewModel != null && _searchMenu != null && typeof(SearchViewModel) == ViewModel.GetType ())
			{				
				var vm = (SearchViewModel)ViewModel;

				if (!vm.HasResults)
					_searchMenu.ExpandActionView();

				var searchText = _searchMenu.ActionView.FindViewById<EditText>(Resource.Id.search_src_text);

				Android.Util.Log.Info (LOG_TAG, "Search Text null : " + (searchText == null) +  " -  Search Term: " + vm.SearchTerm + " -  IsValidTerm: " + vm.IsValidTerm);

				if (searchText != null && !String.IsNullOrWhiteSpace (vm.SearchTerm)) {
					searchText.SetText ("", TextView.BufferType.Normal);
					searchText.Append (vm.SearchTerm);
					SetActionBarTitle ("Search: " + vm.SearchTerm);
				}
			} else {
				_searchMenu.CollapseActionView();
			}
		}

		#region view models/fragments

		/// <summary>
		/// Fragment type and label are stored together so Show finds both; registering a type again
		/// overwrites its earlier entries.
		/// </summary>
		public void Register(Type viewModelType, Type fragmentType, string label)
		{
			vmTypeFragmentTypeDictionary[viewModelType] = fragmentType;
			TypeFragementExtras[viewModelType] = new Tuple<string>(label);
		}

		/// <summary>
		/// Loads the view model through the Mvx loader with no saved state, then shows it with a
		/// back stack push.
		/// </summary>
		public bool Show(MvxViewModelRequest request)
		{
			var viewModelLoader = Mvx.Resolve<IMvxViewModelLoader>();
			var viewModel = viewModelLoader.LoadViewModel(request, null);

			return Show(viewModel);
		}



		/// <summary>
		/// Order matters: the update check may finish this activity, reuse swaps in a stacked
		/// instance, and only then is the fragment type looked up. An unregistered type is pushed
		/// onto the stack and false is returned without touching ViewModel; OnBackPressed treats
		/// false as a page to pass over.
		/// </summary>
		private bool Show(IMvxViewModel model, bool addToBackStack = true)
		{
			Android.Util.Log.Info(LOG_TAG, "OldModel:" + ViewModel.GetType() + " - NewModel:" + (model != null ? model.GetType().ToString() : "null"));

			if (model == null)
				throw new ArgumentNullException("model");

			if (CheckForUpdate(model))
				return true;

			model = LoadExistingViewModel(model);

			var viewModelType = model.GetType();
			Type fragmentType;
			if (!vmTypeFragmentTypeDictionary.TryGetValue(viewModelType, out fragmentType))
			{
				AddViewToStack(model);
				return false;
			}

			ViewModel = model;

			// SetupTitle reads this.ViewModel for the search page, so ViewModel has to be assigned
			// first.
			if (!SetupTitle(viewModelType))
				throw new Exception("No title set in MainView for view model type:" + viewModelType);

			if (mMenu.IsMenuShowing)
				mMenu.Toggle();
			mMenu.TouchModeAbove = SlidingMenu.TouchmodeFullscreen;

			// The as-cast gives null when the registered type is not an MvxFragment, which is
			// turned into the exception below.
			var fragment = Activator.CreateInstance(fragmentType) as MvxFragment;

			if (fragment == null)
				throw new Exception("Invalid fragement type passed to Activator.CreateInstance");

			if (viewModelType == typeof(AboutViewModel))
			{
				((AboutViewModel)model).VersionName = "Version " + _versionName;
			}

			fragment.ViewModel = model;

			// Back navigation passes false so the page it returns to is not pushed a second time.
			if (addToBackStack)
				AddViewToStack(model);

			AddFragment(fragment, addToBackStack);

			if (typeof(SearchViewModel) == viewModelType && _searchMenu != null && !((SearchViewModel)this.ViewModel).HasResults)
			{
				_searchMenu.ExpandActionView();
			}

			SetArticleNavigationVisibility(viewModelType);

			return true;
		}

		/// <summary>
		/// Previous and Next show only on a DocumentViewModel whose ShowNextPrevious is true; Share
		/// shows on any DocumentViewModel. The null checks cover a Show that runs before
		/// OnCreateOptionsMenu has made the items.
		/// </summary>
		private void SetArticleNavigationVisibility(Type viewModelType)
		{
			if (_upMenuItem != null && _downMenuItem != null)
			if (viewModelType == typeof(DocumentViewModel) && ((DocumentViewModel)ViewModel).ShowNextPrevious)
			{
				_upMenuItem.SetVisible(true);
				_downMenuItem.SetVisible(true);
			}
			else if (_upMenuItem != null && _downMenuItem != null)
			{
				_upMenuItem.SetVisible(false);
				_downMenuItem.SetVisible(false);
			}

			if (_shareMenu != null)
			{
				_shareMenu.SetVisible(viewModelType == typeof(DocumentViewModel));
			}
		}

		/// <summary>
		/// For a reusable type, List.Find returns the earliest instance of that type on the stack.
		/// Example: stack [A, M1, B] and a new M2 of a reusable type gives M1, which Show then
		/// pushes, giving [A, M1, B, M1].
		/// </summary>
		private IMvxViewModel LoadExistingViewModel(IMvxViewModel model)
		{
			if (resusableViewModels.Contains(model.GetType()))
			{
				var vm = _viewStack.Find(vm1 => vm1.GetType() == model.GetType());
				if (vm != null)
				{
					model = vm;
				}
			}
			return model;
		}

		/// <summary>
		/// The updates page is its own activity: the default request is serialized to JSON into the
		/// MvxLaunchData extra, the shared stack is cleared, this activity finishes and the new one
		/// starts without history. True tells Show to stop.
		/// </summary>
		private bool CheckForUpdate(IMvxViewModel model)
		{
			if (model.GetType () == typeof(UpdatesViewModel)) {
				var req = MvxViewModelRequest.GetDefaultRequest (model.GetType ());

				var json = Mvx.Resolve<IMvxNavigationSerializer> ().Serializer.SerializeObject (req);

				var activity = new Intent (this, typeof(JalraNix.Client.Droid.Views.UpdatesView));
				activity.SetFlags (ActivityFlags.NoHistory);
				activity.PutExtra ("MvxLaunchData", json);

				_viewStack.Clear();
				Finish ();
				StartActivity (activity);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns false when the type was never registered. On the search page with label L and
		/// term "heart", the title becomes "L: heart".
		/// </summary>
		private bool SetupTitle(Type viewModelType)
		{
			Tuple<string> fragmentInfo;
			if (!TypeFragementExtras.TryGetValue(viewModelType, out fragmentInfo))
			{
				Android.Util.Log.Info(LOG_TAG, "Title Not Found.");
				return false;
			}

			var title = fragmentInfo.Item1;
			if (typeof(SearchViewModel) == viewModelType)
			{
				var svm = (SearchViewModel)this.ViewModel;
				Android.Util.Log.Info(LOG_TAG, "Search:   -  Search Term: " + svm.SearchTerm + " -  IsValidTerm: " + svm.IsValidTerm);
				if (!string.IsNullOrWhiteSpace(svm.SearchTerm))
					title += ": " + svm.SearchTerm;
			}


			this.SetActionBarTitle(title);

			return true;
		}

		public void SetActionBarTitle(string title)
		{
			mSherlock.SetTitle (title);
		}

		private void AddFragment(MvxFragment newFragment, bool addToBackStack = false)
		{
			// mActiveFragment changes only when the posted transaction runs, so it lags Show until
			// then.
			new Handler (Looper.MainLooper).Post(() =>
				{
					var ft = this.SupportFragmentManager.BeginTransaction();
					ft.Replace(Resource.Id.content_frame, newFragment);
					ft.CommitAllowingStateLoss();

					this.mActiveFragment = newFragment;
				});
		}

		/// <summary>
		/// Skips the push only when the same instance is already on top. Example: [A, B] plus B
		/// stays [A, B]; plus A gives [A, B, A].
		/// </summary>
		private void AddViewToStack(IMvxViewModel viewModel)
		{
			if (_viewStack.Count == 0 || _viewStack[_viewStack.Count-1] != viewModel)
				_viewStack.Add(viewModel);
		}

		#endregion

		/// <summary>
		/// The hardware Menu key toggles the sliding menu and is consumed even if the menu has not
		/// been built.
		/// </summary>
		public override bool OnKeyUp (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Menu)
			{
				if (mMenu != null)
					mMenu.Toggle();
				return true;
			}

			return base.OnKeyUp (keyCode, e);
		}

		/// <summary>
		/// Static, so every BaseActivity instance shares one view stack for the life of the
		/// process.
		/// </summary>
		private static List<IMvxViewModel> _viewStack = new List<IMvxViewModel>();

		public override void OnBackPressed()
		{
			// Pops the current page and shows the one below without pushing it again; a page this
			// activity has no fragment for is passed over, as if back were pressed once more.
			if (_viewStack.Count > 1)
			{
				// Example: stack [A, B, C] drops C and shows B without pushing it, leaving [A, B].
				// With one page left, back goes to the home screen.
				var model = _viewStack[_viewStack.Count - 2];
				_viewStack.RemoveAt(_viewStack.Count - 1);
				if(!Show(model, false))
				{
					OnBackPressed();
				}
			}
			else
			{
				GoHomeAndFinish();
			}
		}

		/// <summary>
		/// Starts the launcher's home screen as a new task; this method does not clear the view
		/// stack.
		/// </summary>
		private void GoHomeAndFinish()
		{
			var intent = new Intent("android.intent.action.MAIN");
			intent.AddCategory("android.intent.category.HOME");
			intent.SetFlags(ActivityFlags.NewTask);
			StartActivity(intent);
		}
	}
}
