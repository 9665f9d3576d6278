using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using JalraNix.ContentServer;
using JalraNix.Shared;
using JalraNix.Shared.Models;
using Newtonsoft.Json;
using Xunit;

namespace JalraNix.Tests.ContentServer
{
    public class ContentServerTests
    {
        private static readonly HttpClient Http = new HttpClient();

        private static string RepoFolder(string relative)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "ContentServer")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, relative);
        }

        private static TeamContentServer Start(string relativeRoot)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return TeamContentServer.Start(RepoFolder(relativeRoot), port);
        }

        private static async Task<JsonResponse> Read(Task<HttpResponseMessage> request)
        {
            var response = await request;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonConvert.DeserializeObject<JsonResponse>(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task BundledRevision_IsReachableAndUpToDate()
        {
            using (var server = Start("006_JalraNixClientDroid/Assets/Content"))
            {
                var head = await Http.SendAsync(new HttpRequestMessage(HttpMethod.Head, server.ApiUrl));
                Assert.Equal(HttpStatusCode.OK, head.StatusCode);

                var response = await Read(Http.GetAsync(server.ApiUrl + "Update?appShortCode=JNX&contentRevision=100"));
                var package = JsonConvert.DeserializeObject<UpdatePackage>(response.Data);

                Assert.False(response.IsError);
                Assert.True(package.IsUpToDate);
                Assert.Empty(package.UpdatedFiles);
                Assert.Empty(package.UpdatedDirs);
            }
        }

        [Fact]
        public async Task OlderRevision_GetsEveryFileOfTheNewerSet()
        {
            var team = RepoFolder("stubs/ContentServer/content-v2/team/jnx");
            using (var server = Start("stubs/ContentServer/content-v2"))
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "appShortCode", "JNX" }, { "contentRevision", "100" } });
                var package = JsonConvert.DeserializeObject<UpdatePackage>((await Read(Http.PostAsync(server.ApiUrl + "Update", form))).Data);

                Assert.False(package.IsUpToDate);
                Assert.Equal(Directory.GetFiles(team, "*", SearchOption.AllDirectories).Length, package.UpdatedFiles.Count);
                Assert.Contains("/team/jnx/json", package.UpdatedDirs);
                Assert.Equal(101, JsonConvert.DeserializeObject<Revision>(package.UpdatedFiles["/team/jnx/revision"]).Svn);
                Assert.Contains("Rabies", package.UpdatedFiles["/team/jnx/documents/204.html"]);
                Assert.Equal(File.ReadAllBytes(Path.Combine(team, "specialists", "1.jpg")),
                    Convert.FromBase64String(package.UpdatedFiles["/team/jnx/specialists/1.jpg"]));
            }
        }

        [Fact]
        public async Task Search_RanksTitleHitsFirstAndHighlightsTheTerm()
        {
            using (var server = Start("006_JalraNixClientDroid/Assets/Content"))
            {
                var response = await Read(Http.GetAsync(server.ApiUrl + "Search?appShortCode=JNX&searchTerm=WATER"));
                var results = JsonConvert.DeserializeObject<List<SearchResult>>(response.Data);

                Assert.Equal(new[] { "211", "101", "103" }, results.Select(r => r.Id));
                Assert.Equal(new[] { 1, 2, 3 }, results.Select(r => r.Order));
                Assert.Contains("drinking <b>water</b> for a full day", results[1].HighlightText);
                Assert.Equal("Field Bulletins", results[1].CategoryName);

                Assert.True((await Read(Http.GetAsync(server.ApiUrl + "Search?appShortCode=ZZZ&searchTerm=water"))).IsError);
            }
        }
    }
}
