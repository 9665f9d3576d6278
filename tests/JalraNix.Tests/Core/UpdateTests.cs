/*
 * Tests content setup and update checks on the shared Core app. First launch copies the bundled
 * files into the data folder. A newer server raises the revision and rewrites documents once. An
 * unreachable or failing server is reported while stored data keeps loading, and package paths
 * that climb out of the data folder are not written. Answer stands in a bare HttpListener on the
 * app's port for the content server, so a chosen status and body reach the update check. Every
 * test restores CoreApp.Content in finally.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;
using JalraNix.Shared;
using Newtonsoft.Json;
using Xunit;

namespace JalraNix.Tests.Core
{
	[Collection("Core")]
	public class UpdateTests
	{
		private readonly CoreApp _app;

		public UpdateTests(CoreApp app)
		{
			_app = app;
		}

		[Fact]
		public void FirstLaunch_CopiesBundledContentLoadsItAndMovesOn()
		{
			// First launch has already run when the fixture was built, so StartMessages holds the
			// messages from that start.
			Assert.Equal("Setting up for first launch...", _app.StartMessages.First());
			Assert.True(File.Exists(Path.Combine(_app.Data, "team/jnx/json/documents.json")));
			Assert.True(File.Exists(Path.Combine(_app.Data, "team/jnx/revision")));
			Assert.True(File.Exists(Path.Combine(_app.Data, "style.css")));
			// The category order asserted here is the order the bundled content loads them in.
			Assert.Equal(new[] { "Field Bulletins", "Travel Health", "Equipment" }, DataManager.GetCategories().Select(c => c.Name));
		}

		[Fact]
		public void NewerContent_IsWrittenAndRevisionRaised_ThenNothingChanges()
		{
			_app.Serve(CoreApp.NewerContent);
			try
			{
				Assert.Contains("Documentation updated.", _app.CheckForUpdates());
				// Revision 101 is the value the newer content carries; CurrentSettings keeps it
				// after the check.
				Assert.Equal(101, CurrentSettings.ContentRevision);
				Assert.Contains("revised", DataManager.GetDocument(201).Title);
				Assert.NotNull(DataManager.GetDocumentWithoutMarkup(204));

				// The file time is recorded so the second check can be shown to leave
				// documents.json untouched when nothing is newer.
				var documents = File.GetLastWriteTimeUtc(Path.Combine(_app.Data, "team/jnx/json/documents.json"));
				Assert.Contains("Documentation is already up to date.", _app.CheckForUpdates());
				Assert.Equal(documents, File.GetLastWriteTimeUtc(Path.Combine(_app.Data, "team/jnx/json/documents.json")));
			}
			finally
			{
				_app.Serve(CoreApp.Content);
			}
		}

		[Fact]
		public void UnreachableServer_IsReportedAndDataStillLoads()
		{
			_app.Serve(null);
			try
			{
				Assert.Contains("The update server is not reachable at the moment.", _app.CheckForUpdates());
				Assert.NotEmpty(DataManager.GetCategories());
			}
			finally
			{
				_app.Serve(CoreApp.Content);
			}
		}

		[Fact]
		public void AsynchronousCheck_ServerError_IsReportedAndStoredContentLoads()
		{
			// Setting WinPhone makes CheckForUpdates take the asynchronous path this test covers;
			// finally puts it back to Droid for the other tests.
			_app.Platform = OS.WinPhone;
			try
			{
				// A 200 carrying an error body and a plain 500 must both give the same message.
				foreach (var status in new[] { 200, 500 })
				{
					var listener = Answer(status, new JsonResponse(null, "Update failed"));
					try
					{
						// Deleting style.css and expecting it back shows that the stored content
						// is still set up after the update fails.
						File.Delete(Path.Combine(_app.Data, "style.css"));
						// The error comes as the last of the returned messages.
						Assert.Equal("Error communicating with update service.", _app.CheckForUpdates().Last());
						Assert.True(File.Exists(Path.Combine(_app.Data, "style.css")));
					}
					finally
					{
						listener.Stop();
					}
				}
			}
			finally
			{
				_app.Platform = OS.Droid;
				_app.Serve(CoreApp.Content);
			}
		}

		[Fact]
		public void UpdatePath_LeavingStorage_IsSkipped()
		{
			// One directory and one file stay inside the data folder; the other two use "/.." to
			// point one level above it.
			var package = new UpdatePackage
			{
				UpdatedDirs = new[] { "/team/jnx/extra", "/../escaped" },
				UpdatedFiles = new System.Collections.Generic.Dictionary<string, string> { { "/team/jnx/extra/note.txt", "inside" }, { "/../escaped.txt", "outside" } },
				DeletedDirs = new string[0],
				DeletedFiles = new string[0]
			};
			var listener = Answer(200, new JsonResponse(JsonConvert.SerializeObject(package)));
			try
			{
				Assert.Contains("Documentation updated.", _app.CheckForUpdates());
				Assert.Equal("inside", File.ReadAllText(Path.Combine(_app.Data, "team/jnx/extra/note.txt")));
				// Neither escaping entry may appear beside the data folder, while the inside file
				// is written with its content.
				Assert.False(File.Exists(Path.Combine(_app.Data, "../escaped.txt")));
				Assert.False(Directory.Exists(Path.Combine(_app.Data, "../escaped")));
			}
			finally
			{
				// The listener is stopped first so the port is free when Serve starts the content
				// server again.
				listener.Stop();
				_app.Serve(CoreApp.Content);
			}
		}

		/// <summary>A server on the app's port: HEAD answers 200, every other request this status and response.</summary>
		private HttpListener Answer(int status, JsonResponse response)
		{
			// The body is serialized once and reused for every request the thread answers.
			var reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
			// The content server is stopped so the HttpListener can bind the same port.
			_app.Serve(null);
			var listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + _app.Port + "/");
			listener.Start();
			// The thread runs in the background so it cannot keep the test process alive. It loops
			// until Stop clears IsListening; GetContext then throws HttpListenerException, which
			// is swallowed so the loop can end.
			new Thread(() =>
			{
				while (listener.IsListening)
				{
					try
					{
						var context = listener.GetContext();
						// HEAD requests get the default 200 with no body, so a reachability probe
						// succeeds and only the other requests see the chosen status.
						if (context.Request.HttpMethod != "HEAD")
						{
							context.Response.StatusCode = status;
							context.Response.OutputStream.Write(reply, 0, reply.Length);
						}
						context.Response.Close();
					}
					catch (HttpListenerException)
					{
					}
				}
			}) { IsBackground = true }.Start();
			return listener;
		}
	}
}
