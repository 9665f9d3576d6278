/*
 * Searches documents asynchronously, delivering result items or an exception through callbacks
 * instead of a return value.
 */
using System;
using System.Collections.Generic;
using JalraNix.Client.Core.ItemModels;

namespace JalraNix.Client.Core.Services
{
    public interface IDocumentSearchProvider
    {
        void SearchAsync(string searchText, 
                        Action<IEnumerable<SearchResultListItem>> success, 
                        Action<Exception> error);
    }
}
