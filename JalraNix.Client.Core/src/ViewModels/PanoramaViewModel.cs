/*
 * Serves as the panorama screen's view model, holding one child view model per section plus the
 * team settings that decide whether the tools section shows. Init loads the settings first,
 * derives ShowTools from them, then builds each child, resolving search and browser services from
 * the Mvx container. Each settable property raises a change notification so bound views refresh.
 * The two search commands open a separate search screen through MvvmCross navigation rather than
 * reusing the Search child.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;
using JalraNix.Shared.Models;
namespace JalraNix.Client.Core.ViewModels
{
    public class PanoramaViewModel : MvxViewModel
    {
        TeamSettings _teamSettings;
        
        LatestDocumentsViewModel _latest;
        CategoriesViewModel _library;
        SpecialistsViewModel _specialists;
        MatrixViewModel _tools;
        SearchViewModel _search;
        AboutViewModel _about;

        MvxCommand _searchClicked;
        MvxCommand<string> _searchPassthrough;

        /// <summary>
        /// A plain auto-property with no change notification, so it is meant to be set once in
        /// Init; any later change will not reach bound views.
        /// </summary>
        public bool ShowTools
        {
            get;
            set;
        }

        public string AppName
        {
            get 
            { 
                return CurrentSettings.AppName;
            }
        }

        /// <summary>
        /// MvvmCross calls Init after construction during navigation. The settings must be read
        /// before ShowTools, which copies IsMatrixEnabled from them. IDocumentSearchProvider and
        /// IMvxWebBrowserTask must be registered with Mvx beforehand, or resolving them fails.
        /// </summary>
        public void Init()
        {
            TeamSettings = DataManager.GetTeamSettings ();
            ShowTools = TeamSettings.IsMatrixEnabled;

            Latest = new LatestDocumentsViewModel();
            Library = new CategoriesViewModel();
            Specialists = new SpecialistsViewModel();
            Tools = new MatrixViewModel();
            Search = new SearchViewModel(Mvx.Resolve<IDocumentSearchProvider>());
            About = new AboutViewModel(Mvx.Resolve<IMvxWebBrowserTask>());
        }

        /// <summary>
        /// Every assignment raises PropertyChanged, even when the same instance is assigned again;
        /// the other section properties follow the same pattern.
        /// </summary>
        public TeamSettings TeamSettings
        {
            get { return _teamSettings; }
            set { _teamSettings = value; RaisePropertyChanged(() => TeamSettings); }
        }


        public LatestDocumentsViewModel Latest
        {
            get { return _latest; }
            set { _latest = value; RaisePropertyChanged(() => Latest); }
        }


        public CategoriesViewModel Library
        {
            get { return _library; }
            set { _library = value; RaisePropertyChanged(() => Library); }
        }


        public SpecialistsViewModel Specialists
        {
            get { return _specialists; }
            set { _specialists = value; RaisePropertyChanged(() => Specialists); }
        }


        public MatrixViewModel Tools
        {
            get { return _tools; }
            set { _tools = value; RaisePropertyChanged(() => Tools); }
        }


        public SearchViewModel Search
        {
            get { return _search; }
            set { _search = value; RaisePropertyChanged(() => Search); }
        }


        public AboutViewModel About
        {
            get { return _about; }
            set { _about = value; RaisePropertyChanged(() => About); }
        }


        /// <summary>
        /// Created lazily on first read and cached, so each binding gets the same command instance.
        /// </summary>
        public System.Windows.Input.ICommand SearchClicked
        {
            get
            {
                _searchClicked = _searchClicked ?? new MvxCommand(NavigateToSearch);
                return _searchClicked;
            }
        }

        /// <summary>
        /// Opens a fresh SearchViewModel with no parameters; the Search instance built in Init is
        /// not reused.
        /// </summary>
        void NavigateToSearch()
        {
            ShowViewModel<SearchViewModel>();
        }

        public System.Windows.Input.ICommand SearchPassthrough
        {
            get
            {
                _searchPassthrough = _searchPassthrough ?? new MvxCommand<string>(DoSearchPassthrough);
                return _searchPassthrough;
            }
        }

        void DoSearchPassthrough(string SearchTerm)
        {
            // The anonymous member name "term" becomes the navigation parameter key, so it must match
            // the parameter name SearchViewModel expects. A null or empty term is passed on
            // unchanged.
            ShowViewModel<SearchViewModel>(new { term = SearchTerm });
        }


        string _notificationContent;

        /// <summary>
        /// Nothing in this class assigns it, so it stays null until a caller sets it through this
        /// setter, which notifies bindings.
        /// </summary>
        public string NotificationContent
        {
            get { return _notificationContent; }
            set { _notificationContent = value; RaisePropertyChanged(() => NotificationContent); }
        }
    }

   

}
