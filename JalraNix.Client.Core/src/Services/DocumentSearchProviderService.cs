/*
 * Exposes document search through IDocumentSearchProvider by passing the text and both callbacks
 * straight to DocumentSearch.DoSearchAsync.
 */
using System;
using System.Collections.Generic;
using JalraNix.Client.Core.ItemModels;

namespace JalraNix.Client.Core.Services
{
    public class DocumentSearchProviderService : IDocumentSearchProvider
    {
        #region Implementation of IDocumentSearchProvider

        public void SearchAsync(string searchText, Action<IEnumerable<SearchResultListItem>> success, Action<Exception> error)
        {
            DocumentSearch.DoSearchAsync(searchText, success, error);
        }

        #endregion
    }
}
