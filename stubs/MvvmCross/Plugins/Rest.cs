// Stand-in for the MvvmCrossUtilities Rest plugin: real HTTP requests whose JSON replies are
// deserialized into the response's Data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;
using MvvmCrossUtilities.Plugins.Rest.Request;
using MvvmCrossUtilities.Plugins.Rest.Response;
using Newtonsoft.Json;

namespace MvvmCrossUtilities.Plugins.Rest.Request
{
	public enum Compression
	{
		NoCompression,
		GZip
	}

	public class Parameter
	{
		public Parameter(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}

	public class RestRequest
	{
		public RestRequest(string url)
		{
			Url = url;
			Parameters = new List<Parameter>();
		}

		public string Url { get; private set; }
		public List<Parameter> Parameters { get; private set; }
		public Compression Compression { get; private set; }

		public void SetCompression(Compression compression)
		{
			Compression = compression;
		}

		public void AddParameter(Parameter parameter)
		{
			Parameters.Add(parameter);
		}
	}
}

namespace MvvmCrossUtilities.Plugins.Rest.Response
{
	public class RestResponse<T>
	{
		public HttpStatusCode StatusCode { get; set; }
		public T Data { get; set; }
	}
}

namespace MvvmCrossUtilities.Plugins.Rest
{
	public interface IRestClient
	{
		RestResponse<T> MakeRequestFor<T>(RestRequest request);
		void MakeAsyncRequestFor<T>(RestRequest request, Action<RestResponse<T>> success, Action<Exception> error);
	}

	/// <summary>Sends the parameters as a query string on a GET; a reply other than 2xx throws.</summary>
	public class RestClient : IRestClient
	{
		private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.None });

		public RestResponse<T> MakeRequestFor<T>(RestRequest request)
		{
			return SendAsync<T>(request).GetAwaiter().GetResult();
		}

		public void MakeAsyncRequestFor<T>(RestRequest request, Action<RestResponse<T>> success, Action<Exception> error)
		{
			MvxStandInHost.BeginWork();
			SendAsync<T>(request).ContinueWith(task =>
			{
				try
				{
					if (task.IsFaulted)
						error(task.Exception.GetBaseException());
					else
						success(task.Result);
				}
				finally
				{
					MvxStandInHost.EndWork();
				}
			});
		}

		private static async Task<RestResponse<T>> SendAsync<T>(RestRequest request)
		{
			var query = string.Join("&", request.Parameters.Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value ?? "")));
			var url = query.Length == 0 ? request.Url : request.Url + (request.Url.Contains("?") ? "&" : "?") + query;
			using (var reply = await Http.GetAsync(url).ConfigureAwait(false))
			{
				reply.EnsureSuccessStatusCode();
				var body = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
				return new RestResponse<T> { StatusCode = reply.StatusCode, Data = JsonConvert.DeserializeObject<T>(body) };
			}
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IRestClient); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IRestClient>(new RestClient());
		}
	}
}
