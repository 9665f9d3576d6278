using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using JalraNix.Client.Core;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.ViewModels;
using JalraNix.ContentServer;
using Xunit;

namespace JalraNix.Tests.Core
{
	/// <summary>
	/// Core joined as App.Initialize joins it, on a fresh storage folder, with the bundled assets and
	/// the content server on this machine; the start (UpdatesViewModel) has run once.
	/// </summary>
	public sealed class CoreApp : IMvxViewDispatcher, IMvxMainThreadDispatcher, IAnalyticsService, IPlatformService, IResourceLoaderService, IDisposable
	{
		/// <summary>
		/// Computed when the type is first used; every other path in this class is built from it.
		/// </summary>
		public static readonly string Repo = FindRepo();
		public static readonly string Content = Path.Combine(Repo, "JalraNix.Client.Droid", "Assets", "Content");
		public static readonly string NewerContent = Path.Combine(Repo, "stubs", "ContentServer", "content-v2");

		/// <summary>
		/// A new GUID per fixture keeps each run's storage apart from earlier runs.
		/// </summary>
		public readonly string Data = Path.Combine(Path.GetTempPath(), "jalranix-core-" + Guid.NewGuid().ToString("N"), "files");
		public readonly int Port = FreePort();
		public readonly List<MvxViewModelRequest> Shown = new List<MvxViewModelRequest>();
		public readonly List<string> Events = new List<string>();
		/// <summary>
		/// Holds the status messages from the update check that the constructor runs.
		/// </summary>
		public readonly List<string> StartMessages;
		public TeamContentServer Server;

		public CoreApp()
		{
			MvxStandInHost.DataFolder = Data;
			MvxStandInHost.AssetsFolder = Path.Combine(Repo, "JalraNix.Client.Droid", "Assets");
			Serve(Content);
			Mvx.RegisterSingleton<IResourceLoaderService>(this);
			Mvx.RegisterSingleton<IPlatformService>(this);
			Mvx.RegisterSingleton<IAnalyticsService>(this);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(this);
			Mvx.RegisterSingleton<IMvxViewDispatcher>(this);
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Refractored.MvxPlugins.Settings.PluginLoader.Instance.EnsureLoaded();
			MvvmCrossUtilities.Plugins.Rest.PluginLoader.Instance.EnsureLoaded();
			new App().Initialize();
			// Registered as a lazy singleton, built on its first resolve, after App.Initialize has
			// run.
			Mvx.RegisterSingleton<MenuViewModel>(() => new MenuViewModel(new Dictionary<string, int>(), this));
			StartMessages = CheckForUpdates();
		}

		/// <summary>Runs the updates screen's check and returns its status messages once it has moved on.</summary>
		public List<string> CheckForUpdates()
		{
			var messages = new List<string>();
			var updates = (UpdatesViewModel)Load(MvxViewModelRequest.GetDefaultRequest(typeof(UpdatesViewModel)));
			// StatusMessage is recorded on every property change. RequestMainThreadAction runs
			// actions on whatever thread calls it, so these handlers may fire from background
			// threads, hence the lock.
			updates.PropertyChanged += (s, e) => { lock (messages) messages.Add(updates.StatusMessage); };
			// The count is taken first so that Eventually waits for a new navigation request, not
			// one left over from an earlier check.
			var shown = Shown.Count;
			updates.CheckForUpdates();
			Eventually(() => Shown.Count > shown);
			// The screen after the check depends on Platform: OS.Droid expects MatrixViewModel,
			// and any other value expects PanoramaViewModel.
			Assert.Equal(Platform == OS.Droid ? typeof(MatrixViewModel) : typeof(PanoramaViewModel), Shown.Last().ViewModelType);
			return messages;
		}

		public void Serve(string contentRoot)
		{
			// The old server is disposed before the new one starts, because both use the same
			// Port.
			if (Server != null)
				Server.Dispose();
			// Passing null only stops serving, which is what Dispose relies on.
			Server = contentRoot == null ? null : TeamContentServer.Start(contentRoot, Port);
		}

		public IMvxViewModel Load(MvxViewModelRequest request)
		{
			return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
		}

		/// <summary>Loads the view model of the last navigation request.</summary>
		public T Open<T>() where T : class, IMvxViewModel
		{
			// Fails the test here if the last request is for a different view model than the one
			// expected.
			var request = Shown.Last();
			Assert.Equal(typeof(T), request.ViewModelType);
			return (T)Load(request);
		}

		/// <summary>
		/// Polls the condition every 20 ms. If the condition is still false once the deadline has
		/// passed, Assert.True fails with "timed out". The default deadline is 10 seconds.
		/// </summary>
		public static void Eventually(Func<bool> condition, int seconds = 10)
		{
			var until = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.UtcNow < until, "timed out");
				Thread.Sleep(20);
			}
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			// Returning true reports the request as shown. The lock is there because requests may
			// come from background threads.
			lock (Shown) Shown.Add(request);
			return true;
		}

		public bool RequestMainThreadAction(Action action)
		{
			// Runs the action inline on the caller's thread, without switching to another thread.
			action();
			return true;
		}

		public void TrackPage(string name)
		{
			lock (Events) Events.Add("page " + name);
		}

		public void SendEvent(string category, string action = null, string label = null, long value = 0)
		{
			// Null parts join as empty strings, so SendEvent("update") records "update" followed
			// by two spaces.
			lock (Events) Events.Add(string.Join(" ", category, action, label));
		}

		public OS Platform { get; set; } = OS.Droid;
		public bool UseTabbedUI { get { return false; } }

		/// <summary>The app's settings, with the content server's address on this test's port.</summary>
		public string GetString(string name)
		{
			return name == "RestApiUrl" ? "http://localhost:" + Port + "/api/" : new DefaultResourceLoaderServiceManual().GetString(name);
		}

		public void Dispose()
		{
			Serve(null);
		}

		private static int FreePort()
		{
			// Port 0 lets the operating system choose a free port. The listener is stopped again
			// so that the content server can bind the same port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private static string FindRepo()
		{
			var dir = new DirectoryInfo(AppContext.BaseDirectory);
			// Walks up from the test binaries' folder to the first folder that contains
			// JalraNix.Client.Core. If no ancestor has it, dir becomes null at the root and the
			// type initializer fails.
			while (!Directory.Exists(Path.Combine(dir.FullName, "JalraNix.Client.Core")))
				dir = dir.Parent;
			return dir.FullName;
		}
	}

	/// <summary>
	/// Every test class marked [Collection("Core")] shares one CoreApp instance, and xUnit does not
	/// run those classes in parallel with each other.
	/// </summary>
	[CollectionDefinition("Core")]
	public class CoreCollection : ICollectionFixture<CoreApp>
	{
	}
}
