/*
 * Internal web API contract: text search plus a synchronous update check. UpdateManager treats a
 * null package from that check as failure.
 */
using JalraNix.Shared.Models;
using JalraNix.Shared;
using System.Collections.Generic;
namespace JalraNix.Client.Core.Services
{
    internal interface IJalraNixWebService
    {
        IEnumerable<SearchResult> Search(string term);
        UpdatePackage CheckForUpdates();
    }
}
