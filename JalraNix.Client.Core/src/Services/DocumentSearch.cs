/*
 * Runs a document search away from the calling thread and reports back through callbacks.
 * DoSearchAsync queues work on the MvvmCross async dispatcher, which builds a DocumentSearch and
 * calls StartSearch. StartSearch asks the web service for hits and passes them to HandleResponse.
 * HandleResponse keeps hits whose Id parses as an integer, fetches the matching documents from
 * DocumentManager, and gives the success callback SearchResultListItem objects in hit order.
 * Exceptions caught in StartSearch go to the error callback.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Utility;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.Services
{
    public class DocumentSearch
    {
        /// <summary>
        /// Static, so each new search overwrites the one service reference that all instances
        /// share.
        /// </summary>
        private static IJalraNixWebService _service;
        private readonly string _searchText;
        private readonly Action<IEnumerable<SearchResultListItem>> _success;
        private readonly Action<Exception> _error;

        public static void DoSearchAsync(string searchText, Action<IEnumerable<SearchResultListItem>> success, Action<Exception> error)
        {
            
            MvxAsyncDispatcher.BeginAsync(() =>
            {
                var search = new DocumentSearch(searchText, success, error);
                search.StartSearch();
            });
        }

        private DocumentSearch(string searchText, Action<IEnumerable<SearchResultListItem>> success, Action<Exception> error)
        {
            _service = Mvx.Resolve<IJalraNixWebService>();
            _searchText = searchText;
            _success = success;
            _error = error;
        }

        private void StartSearch()
        {
            try
            {
                // Windows Phone uses the callback-based SearchAsync on the concrete
                // RestApiService, so the resolved service has to be that type there; other
                // platforms call the blocking Search on the worker thread.
                if (Mvx.Resolve<IPlatformService>().Platform == OS.WinPhone)
                {
                    ((RestApiService)_service).SearchAsync(_searchText, HandleResponse, exception => _error.Invoke(exception));
                }
                else
                {
                    var response = _service.Search(_searchText);
                    HandleResponse(response);
                }
            }
            catch (Exception e)
            {
                _error.Invoke(e);
            }
        }

        private void HandleResponse(IEnumerable<SearchResult> results)
        {
            var docId = 0;
            // Materialized once because the hits are walked twice, once for ids and once in the
            // loop below.
            var srs = results as IList<SearchResult> ?? results.ToList();
            // Where writes the parsed value into docId and Select reads it right after for the
            // same item, so Ids "12", "x", "7" give [12, 7].
            var ids = srs.Where(sr => Int32.TryParse(sr.Id, out docId)).Select(sr => docId).ToArray();

            var list = new List<SearchResultListItem>();

            JalraNixTrace.Trace("DocumentSearch HandleResponse ids.Length: "+ids.Length);
            // Nothing found 
            if (ids.Length == 0)
            {
                _success.Invoke(list);
                return;
            }

            var docs = DocumentManager.GetSearchDocuments(ids);

            // Walking the hits rather than the documents keeps the service's ranking; hits without
            // a loaded document are dropped.
            foreach (var sr in srs)
            {
                if (!Int32.TryParse(sr.Id, out docId))
                    continue;

                var doc = docs.FirstOrDefault(d => d.Id == docId);
                if (doc != null)
                {
                    list.Add(new SearchResultListItem(doc, sr));
                }
            }
            _success.Invoke(list);
        }
    }
}
