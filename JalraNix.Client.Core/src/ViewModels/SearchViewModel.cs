/*
 * Waits for a pause in typing, then sends one search to the injected search provider and shows
 * either its results or a fixed error message. The SearchTerm setter checks the term and, when it
 * is long enough and new, restarts a one-second Timer. When that timer fires on a pool thread it
 * calls StartSearch. StartSearch's Success and Error callbacks switch to the main thread before
 * they update Results, IsSearching and ErrorMessage. _lockObject guards _timer between the setter
 * path and the timer callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.Utility;
using Cirrious.CrossCore;

namespace JalraNix.Client.Core.ViewModels
{
    public class SearchViewModel : MvxViewModel
    {
        private Timer _timer;
        private string _previousSearchTerm = null;

        private string _searchTerm = null;
        public string SearchTerm
        {
            get { return _searchTerm; }
            set
            {
                _searchTerm = value;
                RaisePropertyChanged(() => SearchTerm);

                // The comparison uses the trimmed term, so "abcd" followed by "abcd " does not
                // start a second search.
                var term = SearchTerm.Trim();
                if (IsValidTerm && !term.Equals(_previousSearchTerm))
                {
                    IsValidTerm = true;
                    PreviousSearchTerm = term;
                    ScheduleSearch();
                }
                else
                {
                    // Assigning IsValidTerm only raises a change notification, because its value
                    // is recomputed from _searchTerm. This branch also runs for a valid term that
                    // equals the previous one.
                    IsValidTerm = false;
                }
            }
        }

        private readonly Object _lockObject = new Object();
        /// <summary>
        /// Replaces any pending timer with a fresh one-second timer, so a search starts only after
        /// the term has stayed unchanged for a second. Disposing the old Timer cancels its delay,
        /// so its callback never runs.
        /// </summary>
        private void ScheduleSearch()
        {
            lock(_lockObject)
            {
                if (_timer == null)
                {
                    _timer = new Timer(OnTimerFire, null, (int)TimeSpan.FromSeconds(1).TotalMilliseconds, 0);
                }
                else
                {
                    _timer.Dispose();
                    _timer = new Timer(OnTimerFire, null, (int)TimeSpan.FromSeconds(1).TotalMilliseconds, 0);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after the delay. Clearing _timer under the lock lets the
        /// next ScheduleSearch start from an empty slot, and StartSearch is called while the lock
        /// is still held.
        /// </summary>
        private void OnTimerFire(Object state)
        {
            lock(_lockObject)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                StartSearch();
            }
        }

        public string PreviousSearchTerm
        {
            get { return _previousSearchTerm; }
            set
            {
                _previousSearchTerm = value;
                RaisePropertyChanged(() => PreviousSearchTerm);
            }
        }

        private IEnumerable<SearchResultListItem> _results = null;
        public IEnumerable<SearchResultListItem> Results
        {
            get { return _results; }
            set
            {
                _results = value;
                HasResults = _results.Any();
                RaisePropertyChanged(() => Results);
            }
        }

        private bool _hasResults = false;
        public bool HasResults
        {
            get { return _hasResults; }
            set
            {
                _hasResults = value;
                RaisePropertyChanged(() => HasResults);
            }
        }

        private bool _isSearching = false;
        public bool IsSearching
        {
            get { return _isSearching; }
            set
            {
                _isSearching = value;
                RaisePropertyChanged(() => IsSearching);
            }
        }

        public bool IsValidTerm
        {
            // The length is counted before trimming, so "ab " passes with three characters while
            // "ab" does not.
            get { return !string.IsNullOrWhiteSpace(_searchTerm) && _searchTerm.Length >= 3; }
            set { RaisePropertyChanged(() => IsValidTerm); }
        }

        private bool _isError;
        public bool IsError 
        { 
            get {
                return _isError;
            }
            set
            {
                this._isError = value;
                RaisePropertyChanged(() => IsError);
            }
        }

        private string _errorMessage;
        public string ErrorMessage { 
            get {
                return _errorMessage;
            }
            set
            {
                this._errorMessage = value;
                // IsError follows ErrorMessage, so setting an empty message also clears the error
                // flag.
                this.IsError = !string.IsNullOrWhiteSpace(this._errorMessage);
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        private IDocumentSearchProvider DocumentSearchProvider { get; set; }

        public SearchViewModel(IDocumentSearchProvider searchProvider)
        {
            this.DocumentSearchProvider = searchProvider;
        }

        public void Init(string term)
        {
            if (term != null)
            {
                SearchTerm = term;
            }
        }

        private void StartSearch()
        {
            // An overlapping search is only traced; the new request is still sent.
            if (IsSearching)
                JalraNixTrace.Trace("SearchViewModel IsSearching == TRUE !!!");

            IsSearching = true;
            JalraNixTrace.Trace("SearchViewModel StartSearch: " + SearchTerm);
            // Sends the current untrimmed SearchTerm, not the trimmed value kept in
            // PreviousSearchTerm. The provider reports back through Success or Error.
            DocumentSearchProvider.SearchAsync(SearchTerm, Success, Error);
        }

        private void Success(IEnumerable<SearchResultListItem> searchResultListItems)
        {
            // Bound properties are set through InvokeOnMainThread, so their change notifications
            // are raised on the main thread.
            InvokeOnMainThread(() =>
                {
                    this.DisplayResults(searchResultListItems);
                    Mvx.Resolve<IAnalyticsService>().SendEvent("Search", "Search", SearchTerm);
                });
        }

        private void DisplayResults(IEnumerable<SearchResultListItem> results)
        {
            this.ErrorMessage = string.Empty;

            IsSearching = false;
            Results = results;
        }

		private void Error(Exception ex)
        {
            InvokeOnMainThread(() =>
                {
                    DisplayError(ex);
                });
        }

        private void DisplayError(Exception ex)
        {
            // The exception's message goes only to the trace; the user sees the fixed text below.
            JalraNixTrace.Trace("SearchViewModel Error: " + ex.Message);
	
            this.ErrorMessage = "The search service is currently unavailable.  This can happen if you do not have network connectivity or the service is undergoing maintenance.";

            IsSearching = false;
        }

        MvxCommand<SearchResultListItem> _documentClicked;
        public System.Windows.Input.ICommand DocumentClicked
        {
            get
            {
                _documentClicked = _documentClicked ?? new MvxCommand<SearchResultListItem>(NavigateToDocument);
                return _documentClicked;
            }
        }

        private void NavigateToDocument(SearchResultListItem document)
        {
            ShowViewModel<DocumentViewModel>(new { id = document.Id });
        }

        MvxCommand<SearchResultListItem> _navigateToDocumentList;
        public System.Windows.Input.ICommand NavigateToDocumentList
        {
            get
            {
                _navigateToDocumentList = _navigateToDocumentList ?? new MvxCommand<SearchResultListItem>(DoNavigateToDocumentList);
                return _navigateToDocumentList;
            }
        }

        private void DoNavigateToDocumentList(SearchResultListItem document)
        {
            ShowViewModel<DocumentListViewModel>(new { id = document.Id, from = "search" });
        }
    }

    /// <summary>
    /// One-shot timer built on a cancellable Task.Delay. After dueTime milliseconds the callback
    /// runs with the given state on the default scheduler. The continuation is
    /// OnlyOnRanToCompletion, so calling Dispose, which cancels the token, before then stops the
    /// callback from running.
    /// </summary>
    internal sealed class Timer : System.Threading.CancellationTokenSource, IDisposable
    {
        internal Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            System.Threading.Tasks.Task.Delay(dueTime, Token).ContinueWith(
                (t, s) =>
                {
                    var tuple = (Tuple<TimerCallback, object>)s;
                    tuple.Item1(tuple.Item2);
                }, Tuple.Create(callback, state),
                System.Threading.CancellationToken.None,
                System.Threading.Tasks.TaskContinuationOptions.ExecuteSynchronously | System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion,
                System.Threading.Tasks.TaskScheduler.Default);
        }

        public void Dispose()
        {
            Cancel();
        }
    }
}
