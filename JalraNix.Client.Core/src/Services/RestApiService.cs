/*
 * Calls the server's REST API for two operations, content updates and search, each offered as a
 * blocking call and as a callback call. BuildRequest assembles every request, a lazily resolved
 * REST client sends it, and the reply is a JsonResponse envelope whose Data string is deserialized
 * with Json.NET into the target type. The blocking forms only trace a server-reported error and
 * still try to deserialize. The callback forms pass that error to error as an exception. The app
 * short code and the other settings are read from CurrentSettings each time a request is built.
 */
using System;
using System.Collections.Generic;
using Cirrious.CrossCore;
using MvvmCrossUtilities.Plugins.Rest;
using MvvmCrossUtilities.Plugins.Rest.Request;
using MvvmCrossUtilities.Plugins.Rest.Response;
using Newtonsoft.Json;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;
using JalraNix.Shared;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.Services
{
    public class RestApiService : IJalraNixWebService
    {
        private IRestClient _restClient;

        /// <summary>
        /// Resolved from the container on first use rather than in a constructor, then reused by
        /// every call on this instance.
        /// </summary>
        protected IRestClient RestClient
        {
            get
            {
                if (_restClient == null)
                {
                    _restClient = Mvx.Resolve<IRestClient>();
                }

                return _restClient;
            }
        }

        /// <summary>
        /// Sends the app code and the current content revision and returns the server's update
        /// package. Malformed JSON in Data makes DeserializeObject throw to the caller.
        /// </summary>
        public UpdatePackage CheckForUpdates()
        {
            var request = BuildUpdateRequest();

            JalraNixTrace.Trace("Making request to: " + request.Url);
            var response = RestClient.MakeRequestFor<JsonResponse>(request);
            // The error flag is only traced, and execution goes on to deserialize whatever Data
            // holds.
            if (response.Data.IsError)
            {
                JalraNixTrace.Trace("Error in server Endpoint Update: " + response.Data.ErrorMessage);
            }
            return JsonConvert.DeserializeObject<UpdatePackage>(response.Data.Data);
        }

        public void CheckForUpdatesAsync(Action<UpdatePackage> success, Action<Exception> error)
        {
            var request = BuildUpdateRequest();

            JalraNixTrace.Trace("Making async request to: " + request.Url);
            // Transport failures go straight to error; as in SearchAsync, a server-reported error
            // and an exception thrown inside the callback are routed to error too.
            RestClient.MakeAsyncRequestFor<JsonResponse>(request,
                                                               resp =>
                                                               {
                                                                   try
                                                                   {
                                                                       if (resp.Data.IsError)
                                                                       {
                                                                           JalraNixTrace.Trace(
                                                                               "Error in server Endpoint Update: " + resp.Data.ErrorMessage);
                                                                           error(new Exception(resp.Data.ErrorMessage));
                                                                           return;
                                                                       }
                                                                       success(JsonConvert.DeserializeObject<UpdatePackage>(resp.Data.Data));
                                                                   }
                                                                   catch (Exception ex)
                                                                   {
                                                                       error(ex);
                                                                   }
                                                               }, error);
        }

        /// <summary>
        /// Shared by both update calls so that they send identical parameters. ContentRevision is
        /// sent as its ToString text.
        /// </summary>
        private static RestRequest BuildUpdateRequest()
        {
            const string method = "Update";

            var parametersList = new List<Parameter>();
            parametersList.Add(new Parameter("appShortCode", CurrentSettings.AppShortCode));
            parametersList.Add(new Parameter("contentRevision", CurrentSettings.ContentRevision.ToString()));
            return BuildRequest(method, parametersList);
        }

        /// <summary>
        /// Sends the app code and the search term, and results arrive only through the callbacks.
        /// error is also handed to the client directly as its failure handler.
        /// </summary>
        public void SearchAsync(string term, Action<IEnumerable<SearchResult>> success, Action<Exception> error)
        {
            const string method = "Search";

            var parametersList = new List<Parameter>();
            parametersList.Add(new Parameter("appShortCode", CurrentSettings.AppShortCode));
            parametersList.Add(new Parameter("searchTerm", term));
            var request = BuildRequest(method, parametersList);
            RestClient.MakeAsyncRequestFor<JsonResponse>(request,
                                                               resp =>
                                                               {
                                                                   // As in the update call, every failure inside the
                                                                   // callback, server-reported or deserialization, is
                                                                   // routed to error, and success is called only with
                                                                   // parsed results.
                                                                   try
                                                                   {
                                                                       if (resp.Data.IsError)
                                                                       {
                                                                           JalraNixTrace.Trace(
                                                                               "Error in server Endpoint Update: " + resp.Data.ErrorMessage);
                                                                           error(new Exception(resp.Data.ErrorMessage));
                                                                           return;
                                                                       }
                                                                       success(JsonConvert.DeserializeObject<IEnumerable<SearchResult>>(resp.Data.Data));
                                                                   }
                                                                   catch (Exception ex)
                                                                   {
                                                                       error(ex);
                                                                   }
                                                               }, error);
        }

        /// <summary>
        /// Sends the same request as SearchAsync but gets the response back directly from
        /// MakeRequestFor.
        /// </summary>
        public IEnumerable<SearchResult> Search(string term)
        {
            const string method = "Search";

            var parametersList = new List<Parameter>();
            parametersList.Add(new Parameter("appShortCode", CurrentSettings.AppShortCode));
            parametersList.Add(new Parameter("searchTerm", term));
            var request = BuildRequest(method, parametersList);

            var response = RestClient.MakeRequestFor<JsonResponse>(request);
            if (response.Data.IsError)
            {
                JalraNixTrace.Trace("Error in server Endpoint Search: " + response.Data.ErrorMessage);
            }
            return JsonConvert.DeserializeObject<IEnumerable<SearchResult>>(response.Data.Data);
        }

        /// <summary>
        /// The URL is RestApiUrl with the method name appended by plain concatenation, so
        /// RestApiUrl must already end with the separator the server expects. For example, a base
        /// ending in /api/ and the method Search give /api/Search. Compression is turned off, and
        /// parameters are added in the order given.
        /// </summary>
        private static RestRequest BuildRequest(string method, IEnumerable<Parameter> parametersList)
        {
            var request = new RestRequest(CurrentSettings.RestApiUrl + method);
            request.SetCompression(Compression.NoCompression);
            foreach (Parameter param in parametersList)
            {
                request.AddParameter(param);
            }
            return request;
        }
    }
}
