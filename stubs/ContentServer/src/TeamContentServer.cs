// Stand-in for the team's content REST server: answers the API base, Update and Search from a content folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using JalraNix.Shared;
using JalraNix.Shared.Models;
using Newtonsoft.Json;

namespace JalraNix.ContentServer
{
    /// <summary>
    /// Serves http://localhost:&lt;port&gt;/api/ from a content root holding team/&lt;code&gt;/...
    /// The revision of a team is the Svn of its own "revision" file.
    /// </summary>
    public class TeamContentServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string ContentRoot { get; private set; }

        public string ApiUrl { get; private set; }

        private TeamContentServer(string contentRoot, int port)
        {
            ContentRoot = contentRoot;
            ApiUrl = "http://localhost:" + port + "/api/";
            _listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public static TeamContentServer Start(string contentRoot, int port)
        {
            var server = new TeamContentServer(contentRoot, port);
            server._listener.Start();
            Task.Run(server.Listen);
            return server;
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // closed
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("response failed: " + ex.Message); // the client went away
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var status = 200;
            string body = null;
            string note = "";
            try
            {
                var parameters = ReadParameters(request);
                var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
                if (path == "/api")
                {
                    body = "";
                }
                else if (path == "/api/update")
                {
                    body = Update(parameters["appShortCode"], parameters["contentRevision"], out note);
                }
                else if (path == "/api/search")
                {
                    body = Search(parameters["appShortCode"], parameters["searchTerm"], out note);
                }
                else
                {
                    status = 404;
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }

            Console.WriteLine("{0:HH:mm:ss} {1} {2} -> {3} {4}", DateTime.Now, request.HttpMethod, request.Url.PathAndQuery, status, note);
            var response = context.Response;
            response.StatusCode = status;
            if (body != null && request.HttpMethod != "HEAD")
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        /// <summary>
        /// Query string parameters, plus those of a form body (POST).
        /// </summary>
        private static NameValueCollection ReadParameters(HttpListenerRequest request)
        {
            var parameters = new NameValueCollection(request.QueryString);
            if (request.HasEntityBody && (request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
            {
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    parameters.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
                }
            }
            return parameters;
        }

        /// <summary>
        /// The team's folder, or null when the content root holds no such team.
        /// </summary>
        private string TeamFolder(string appShortCode)
        {
            if (string.IsNullOrEmpty(appShortCode))
                return null;
            var folder = Path.Combine(ContentRoot, "team", appShortCode.ToLowerInvariant());
            return File.Exists(Path.Combine(folder, "revision")) ? folder : null;
        }

        private string Update(string appShortCode, string contentRevision, out string note)
        {
            var team = TeamFolder(appShortCode);
            if (team == null)
            {
                note = "unknown team " + appShortCode;
                return JsonConvert.SerializeObject(new JsonResponse(null, "Unknown team: " + appShortCode));
            }

            var serverRevision = JsonConvert.DeserializeObject<Revision>(File.ReadAllText(Path.Combine(team, "revision"))).Svn;
            long clientRevision;
            long.TryParse(contentRevision, out clientRevision);

            var package = new UpdatePackage
            {
                DeletedFiles = new List<string>(),
                DeletedDirs = new List<string>(),
                UpdatedDirs = new List<string>(),
                UpdatedFiles = new Dictionary<string, string>(),
                IsUpToDate = clientRevision >= serverRevision
            };
            if (!package.IsUpToDate)
            {
                var dirs = new[] { team }.Concat(Directory.GetDirectories(team, "*", SearchOption.AllDirectories));
                package.UpdatedDirs = dirs.Select(KeyOf).OrderBy(d => d, StringComparer.Ordinal).ToList();
                foreach (var file in Directory.GetFiles(team, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    var ext = Path.GetExtension(file).ToLowerInvariant();
                    package.UpdatedFiles[KeyOf(file)] = ext == ".png" || ext == ".jpg"
                        ? Convert.ToBase64String(File.ReadAllBytes(file))
                        : File.ReadAllText(file);
                }
            }

            note = string.Format("revision {0} -> {1}: {2} files", clientRevision, serverRevision, package.UpdatedFiles.Count);
            return JsonConvert.SerializeObject(new JsonResponse(JsonConvert.SerializeObject(package)));
        }

        /// <summary>
        /// A path as the client keys it: relative to the content root, '/' separated, with a
        /// leading '/', e.g. "/team/jnx/json/documents.json".
        /// </summary>
        private string KeyOf(string path)
        {
            return "/" + Path.GetRelativePath(ContentRoot, path).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>
        /// Documents whose title or text (the html without tags) holds the term, ignoring case.
        /// A title hit counts 10, each text hit 1; the best score comes first.
        /// </summary>
        private string Search(string appShortCode, string searchTerm, out string note)
        {
            var team = TeamFolder(appShortCode);
            if (team == null)
            {
                note = "unknown team " + appShortCode;
                return JsonConvert.SerializeObject(new JsonResponse(null, "Unknown team: " + appShortCode));
            }

            var term = (searchTerm ?? "").Trim();
            var documents = term.Length == 0
                ? new List<Document>()
                : JsonConvert.DeserializeObject<List<Document>>(File.ReadAllText(Path.Combine(team, "json", "documents.json")));
            var hits = new List<SearchResult>();
            foreach (var doc in documents)
            {
                var html = Path.Combine(team, "documents", doc.Id + ".html");
                var text = File.Exists(html) ? PlainText(File.ReadAllText(html)) : "";
                var textHits = Regex.Matches(text, Regex.Escape(term), RegexOptions.IgnoreCase).Count;
                var inTitle = doc.Title.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0;
                if (!inTitle && textHits == 0)
                    continue;
                hits.Add(new SearchResult
                {
                    Id = doc.Id.ToString(CultureInfo.InvariantCulture),
                    Title = doc.Title,
                    PubDate = doc.PubDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    AuthorId = doc.AuthorId.ToString(CultureInfo.InvariantCulture),
                    AuthorName = doc.AuthorName,
                    TopicName = doc.TopicName,
                    CategoryName = doc.CategoryName,
                    Score = (inTitle ? 10 : 0) + textHits,
                    HighlightText = Highlight(text, term)
                });
            }

            var ranked = hits.OrderByDescending(h => h.Score).ThenByDescending(h => h.PubDate, StringComparer.Ordinal).ToList();
            for (var i = 0; i < ranked.Count; i++)
                ranked[i].Order = i + 1;

            note = string.Format("\"{0}\": {1} hits", term, ranked.Count);
            return JsonConvert.SerializeObject(new JsonResponse(JsonConvert.SerializeObject(ranked)));
        }

        private static string PlainText(string html)
        {
            var text = Regex.Replace(html, "<(style|script)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", " ");
            return Regex.Replace(WebUtility.HtmlDecode(text), "\\s+", " ").Trim();
        }

        /// <summary>
        /// About 40 characters either side of the first text hit, the hit wrapped in &lt;b&gt;;
        /// the start of the text when only the title holds the term.
        /// </summary>
        private static string Highlight(string text, string term)
        {
            const int around = 40;
            var at = text.IndexOf(term, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return WebUtility.HtmlEncode(text.Length > 2 * around ? text.Substring(0, 2 * around) : text);

            var start = Math.Max(0, at - around);
            var end = Math.Min(text.Length, at + term.Length + around);
            return (start > 0 ? "..." : "")
                + WebUtility.HtmlEncode(text.Substring(start, at - start))
                + "<b>" + WebUtility.HtmlEncode(text.Substring(at, term.Length)) + "</b>"
                + WebUtility.HtmlEncode(text.Substring(at + term.Length, end - at - term.Length));
        }
    }
}
