/*
 * Brings local content up to date with the server, then loads it into the data service.
 * CheckUpdatesAsync queues CheckUpdates on the MvvmCross async dispatcher. On first launch,
 * bundled assets and the revision file are copied to storage. The stored revision is then read,
 * the API host is probed with a HEAD request and, if it is reachable, an update package is fetched
 * and its folders and files are written to storage. After an update, a failure or an unreachable
 * server, SetupDataService rereads the revision, loads the data service and copies its CSS to
 * style.css; the three callbacks report each stage.
 */
using System;
using System.IO;
using System.Text;
using JalraNix.Client.Core.Utility;
using JalraNix.Client.Core.Entities;
using System.Linq;
using JalraNix.Client.Core.Services;
using JalraNix.Shared;
using Refractored.MvxPlugins.Settings;
using Newtonsoft.Json;
using Cirrious.CrossCore;
using System.Threading.Tasks;
using System.Net;

namespace JalraNix.Client.Core.Managers
{
	public static class UpdateManager
	{
        /// <summary>
        /// These are resolved in field initializers, so ISettings and IJalraNixWebService must be
        /// registered before the class is first used. Otherwise type initialization fails.
        /// </summary>
        private static ISettings _settings = Cirrious.CrossCore.Mvx.Resolve<ISettings>();
        private static IJalraNixWebService _service = Cirrious.CrossCore.Mvx.Resolve<IJalraNixWebService>();
        /// <summary>
        /// Stays null when no network service is registered, and CheckUpdates then treats the
        /// device as connected.
        /// </summary>
        private static Acr.MvvmCross.Plugins.Network.INetworkService _network;
        private static bool skippedFirstCheck = true;

        public static bool IsFirstLaunch
        {
            get
            {
               // True until CheckUpdates stores hasLaunched after copying the bundled assets; the
               // flag persists across launches through ISettings.
               return !_settings.GetValueOrDefault("hasLaunched", false);
            }
        }

        static UpdateManager()
        {
            Cirrious.CrossCore.Mvx.TryResolve<Acr.MvvmCross.Plugins.Network.INetworkService>(out _network);
        }
        
        public static void CheckUpdatesAsync(Action<string> success, Action<string> progress, Action<string> error)
        {
            // Returns at once; all results arrive only through the callbacks.
            Cirrious.CrossCore.Core.MvxAsyncDispatcher.BeginAsync(() => CheckUpdates(success, progress, error));
        }
		private static void CheckUpdates(Action<string> success, Action<string> progress, Action<string> error)
		{
            try
            {
                if (IsFirstLaunch)
                {
                    JalraNixTrace.Trace("Setting up for first launch...");
                    progress.Invoke("Setting up for first launch...");
                    // Both copies run before the flag is saved. If either throws, hasLaunched
                    // stays unset and the copy is attempted again on the next check.
                    FileHelper.CopyResourceFileToStorage(CurrentSettings.RevisionPath);
                    FileHelper.CopyJsonFromAssetsToLocal();
                    JalraNixTrace.Trace("Assets copied");
                    _settings.AddOrUpdateValue("hasLaunched", true);
                    _settings.Save();
                }

                if (!skippedFirstCheck)
                {
                    //this is a bandaid fix due to windows in app purchased content being copied to storage the first launch.
                    skippedFirstCheck = true;
                    success.Invoke("Skipping the first check for updates.");
                    return;
                }

                // Read the local content revision
                GetCurrentRevision();

                // Check content revision and replace existing files with new ones, if any
                var url = new Uri(CurrentSettings.RestApiUrl);
                // Windows Store probes through GetResponseWithTimeout, and other platforms use the
                // task-based probe. Both return false instead of throwing.
                var apiResponse = Cirrious.CrossCore.Mvx.Resolve<IPlatformService>().Platform == OS.WinStore ? IsHostReachableForWinStore(url) : IsHostReachable(url);
                // With no network service, the host probe alone decides.
                if ((_network == null || _network.IsConnected) && apiResponse)
                {
                    progress.Invoke("Checking for updated documentation...");

                    // On Windows Phone the service is cast to the concrete RestApiService for its
                    // callback-based check. A different registered implementation makes the cast
                    // throw, which the catch below reports through progress.
                    if (Cirrious.CrossCore.Mvx.Resolve<IPlatformService>().Platform == OS.WinPhone)
                    {
                        ((RestApiService)_service).CheckForUpdatesAsync(
                            (updates) =>
                            {
                                // Runs inside the service's callback, outside this method's try
                                // block, so an exception from ProcessUpdates here is not caught by
                                // this method.
                                success.Invoke(ProcessUpdates(updates));
                            },
                            (exception) =>
                            {
                                // The callback runs outside the surrounding try, so the failure is
                                // reported here, after the stored content is loaded.
                                SetupDataService();
                                error.Invoke(exception.Message);
                            });
                    }
                    else
                    {
                        // ProcessUpdates throws on a null package. That lands in the catch below,
                        // after which the existing stored content is loaded.
                        success.Invoke(ProcessUpdates(_service.CheckForUpdates()));
                    }
                    // The return skips the final SetupDataService and empty success call, because
                    // ProcessUpdates and the error callback already load the data service.
                    return;
                }
                else
                {
                    // Falls through to load whatever content is already stored and then reports
                    // success with an empty message.
                    progress.Invoke("The update server is not reachable at the moment.");
                }
            }
            catch (Exception ex)
            {
                JalraNixTrace.Trace("!!!!!!!!!!!!!!!!!!!!!!!");
			    JalraNixTrace.Trace("ERROR while updating:  \n" + ex.Message + "\n\n");
			    JalraNixTrace.Trace(ex.StackTrace + "\n\n");
                JalraNixTrace.Trace("!!!!!!!!!!!!!!!!!!!!!!!");
                // Errors caught here are reported through progress, not error; success is still
                // invoked afterwards with an empty string.
                progress.Invoke(ex.Message);
            }

            SetupDataService();
            success.Invoke("");
		}

        private static void SetupDataService()
        {
            // The revision is read first, then Load runs, and the CSS is read only after Load.
            GetCurrentRevision();
            PrimeDataService();
            CopyLatestCSStoStorage();
        }

        /// <summary>
        /// Writes an update package to storage and returns the status message. Folders are created
        /// before files, and each key loses its first character and is lowercased, so
        /// "/Docs/A.HTML" becomes "docs/a.html". Entries failing StaysInStorage are skipped. The
        /// data service is reloaded whether or not anything changed.
        /// </summary>
        private static string ProcessUpdates(UpdatePackage updates)
        {
            if (updates == null)
            {
                JalraNixTrace.Trace("CheckForUpdates failed.");
                throw (new Exception("CheckForUpdates failed - returned null UpdatePackage."));
            }

            var success = "";

            // Only the file list decides this; with no files, UpdatedDirs is ignored even if it
            // lists folders.
            if (!updates.UpdatedFiles.Any())
            {
                JalraNixTrace.Trace("No Updates...");
                success = "Documentation is already up to date.";
            }
            else  // We got new content back from api call. Process files to storage...
            {

                // 1. Create any new folders needed
                foreach (var s in updates.UpdatedDirs)
                {
                    // Drops the first character and lowercases the rest, so "/Images" becomes
                    // "images".
                    var folder = s.Substring(1).ToLower();
                    if (!StaysInStorage(folder))
                    {
                        JalraNixTrace.Trace("Skipping folder outside of storage: " + s);
                        continue;
                    }
                    FileHelper.EnsureFolderExists(folder);
                }

                // 2. Now overwrite or add any updated or new files to file system
                foreach (var file in updates.UpdatedFiles)
                {
                    Stream stream;
                    var path = file.Key.ToLower();
                    if (!StaysInStorage(path.Substring(1)))
                    {
                        JalraNixTrace.Trace("Skipping file outside of storage: " + file.Key);
                        continue;
                    }
                                
                    // Checked on the lowercased key, so ".PNG" also counts as an image. Images
                    // arrive as Base64 text and are decoded to bytes; other files are written as
                    // UTF-8 text.
                    if (path.EndsWith(".png") || path.EndsWith(".jpg"))
                    {
                        var bytes = Convert.FromBase64String(file.Value);
                        stream = new MemoryStream(bytes);
                    }
                    else
                    {
                        stream = StreamFromString(file.Value);
                    }
                    FileHelper.CopyStreamToStorageFile(stream, path.Substring(1).ToLower());
                }

                success = "Documentation updated.";
            }
            SetupDataService();
            return success;
        }
		
        private static void CopyLatestCSStoStorage()
        {
            // When the loaded content has no CSS, nothing is written and any earlier style.css
            // stays in place.
            var css = Cirrious.CrossCore.Mvx.Resolve<IDataService>().CSS;
            if (string.IsNullOrEmpty(css))
                return;

            FileHelper.CopyStreamToStorageFile(StreamFromString(css), "style.css");
        }

        private static void PrimeDataService()
        {
            Cirrious.CrossCore.Mvx.Resolve<IDataService>().Load();
        }

		/// <summary>
		/// Reads the revision JSON from storage, setting ContentRevision from Svn and TeamRevision
		/// from Team. A blank file or one that fails to parse resets both to 0.
		/// </summary>
		private static void GetCurrentRevision()
		{
            var isWindows = Cirrious.CrossCore.Mvx.Resolve<IPlatformService>().Platform == OS.WinStore;

            var fileContent = "";
            var fileStore = Cirrious.CrossCore.Mvx.Resolve<Cirrious.MvvmCross.Plugins.File.IMvxFileStore>();
            var path = fileStore.NativePath(CurrentSettings.RevisionPath);
            // Windows Store needs backslash separators in the native path.
            path = isWindows ? path.Replace("/", "\\") : path;

            JalraNixTrace.Trace("Reading JSON from: " + path);
            
            fileStore.TryReadTextFile(path, out fileContent);
            
            if (string.IsNullOrWhiteSpace(fileContent))
            {
                CurrentSettings.ContentRevision = CurrentSettings.TeamRevision = 0;
                return;
            }

			try {
				var revision = JsonConvert.DeserializeObject<JalraNix.Shared.Models.Revision>(fileContent);
				CurrentSettings.ContentRevision = revision.Svn;
				CurrentSettings.TeamRevision = revision.Team;
				JalraNixTrace.Trace("SVN Revsion: " + revision.Svn);
			} catch(Exception e){ 
				JalraNixTrace.Trace("Unable to parse revision json: "+e.Message);
				CurrentSettings.ContentRevision = CurrentSettings.TeamRevision = 0;
			}
		}
		
        /// <summary>
        /// Rejects paths that could leave the storage root: a leading "/" or "\", any ":" such as a
        /// drive letter, or any ".." segment after splitting on either separator. "docs/a.html"
        /// passes, while "docs/../x" and "c:/x" fail; "a..b" passes because it is not a whole
        /// segment.
        /// </summary>
        private static bool StaysInStorage(string relativePath)
        {
            if (relativePath.StartsWith("/") || relativePath.StartsWith("\\") || relativePath.Contains(":"))
                return false;
            return !relativePath.Split('/', '\\').Any(segment => segment == "..");
        }

		/// <summary>
		/// Writes the text as UTF-8 and rewinds the stream so readers start at byte 0.
		/// Encoding.UTF8 makes the writer emit a byte-order mark first. The writer is left open,
		/// because disposing it would also close the returned stream.
		/// </summary>
		private static Stream StreamFromString(string s)
		{
			var stream = new MemoryStream();
			var writer = new StreamWriter(stream, Encoding.UTF8);
			writer.Write(s);
			writer.Flush();
			stream.Position = 0;
			return stream;
		}
	
        /// <summary>
        /// If the HEAD request does not finish within the timeout it is aborted and treated as
        /// unreachable. Only status 200 counts as success.
        /// </summary>
        private static bool IsHostReachable(Uri url, int timeoutSeconds = 5)
        {
            var request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "HEAD";
            try
            {
                var task = request.GetResponseAsync();
                // WaitAll blocks this thread for up to timeoutSeconds; a false result means the
                // request is still pending.
                if (!Task.WaitAll(new[] { task }, TimeSpan.FromSeconds(timeoutSeconds)))
                {
                    request.Abort();
                    return false;
                }
                // Result rethrows a failed request as an AggregateException. For example, a 404
                // surfaces as a WebException from GetResponseAsync, and the catch turns it into
                // false.
                using (var result = task.Result)
                    return ((HttpWebResponse)result).StatusCode == HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same HEAD probe, but through GetResponseWithTimeout, which takes milliseconds, so the
        /// default 5 seconds becomes 5000.
        /// </summary>
        private static bool IsHostReachableForWinStore(Uri url, int timeoutSeconds = 5)
        {
            var request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "HEAD";
            try
            {
                var result = request.GetResponseWithTimeout(timeoutSeconds * 1000);
                var success = ((HttpWebResponse)result).StatusCode == HttpStatusCode.OK;
                result.Dispose();
                return success;
            }
            catch (Exception)
            {
                return false;
            }
        }
	}
}
