/*
 * Root of the tabbed layout. Init reads the team settings and creates one child view model per
 * tab, each exposed through a property that raises change notification.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Core.ViewModels
{
    public class TabsViewModel : MvxViewModel
    {
        /// <summary>
        /// Auto-property with no change notification. Init sets it from the team settings'
        /// IsMatrixEnabled before the tabs are assigned.
        /// </summary>
        public bool ShowTools { get; set; }

        private LatestDocumentsViewModel _latest;
        private CategoriesViewModel _library;
        private SpecialistsViewModel _specialists;
        private MatrixViewModel _tools;
        private SearchViewModel _search;
        private AboutViewModel _about;
        private UpdatesViewModel _update;

        /// <summary>
        /// Each call replaces every child with a new instance.
        /// </summary>
        public void Init()
        {
            JalraNix.Shared.Models.TeamSettings teamSettings = DataManager.GetTeamSettings();
            ShowTools = teamSettings.IsMatrixEnabled;

            // The children are constructed directly, so the dependencies that Search and About
            // need are resolved from the Mvx container here. SpecialistsViewModel loads its data
            // in its own constructor. Tools is created whatever value ShowTools has.
            Latest = new LatestDocumentsViewModel();
            Library = new CategoriesViewModel();
            Specialists = new SpecialistsViewModel();
            Tools = new MatrixViewModel();
            Search = new SearchViewModel(Mvx.Resolve<IDocumentSearchProvider>());
            About = new AboutViewModel(Mvx.Resolve<IMvxWebBrowserTask>());
            Update = new UpdatesViewModel();
        }

        /// <summary>
        /// The setters raise notifications, so views bound to a tab see a replaced instance.
        /// </summary>
        public LatestDocumentsViewModel Latest 
        {
            get { return _latest; }
            set { 
                _latest = value;
                RaisePropertyChanged(() => Latest);
            }
        }

        public CategoriesViewModel Library 
        {
            get { return _library; }
            set { 
                _library = value;
                RaisePropertyChanged(() => Library);
            }
        }

        public SpecialistsViewModel Specialists 
        {
            get { return _specialists; }
            set { 
                _specialists = value;
                RaisePropertyChanged(() => Specialists);
            }
        }

        public MatrixViewModel Tools 
        {
            get { return _tools; }
            set { 
                _tools = value;
                RaisePropertyChanged(() => Tools);
            }
        }

        public SearchViewModel Search 
        {
            get { return _search; }
            set { 
                _search = value;
                RaisePropertyChanged(() => Search);
            }
        }

        public AboutViewModel About 
        {
            get { return _about; }
            set { 
                _about = value;
                RaisePropertyChanged(() => About);
            }
        }

        public UpdatesViewModel Update 
        {
            get { return _update; }
            set { 
                _update = value;
                RaisePropertyChanged(() => Update);
            }
        }
    }
}
