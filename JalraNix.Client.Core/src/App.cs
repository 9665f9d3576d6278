/*
 * Boots the shared MvvmCross core. Initialize registers each creatable type whose name ends in
 * "Service" as a lazy singleton under its interfaces, then loads the plugins, and finally makes
 * UpdatesViewModel the first screen.
 */
namespace JalraNix.Client.Core
{
	using Cirrious.CrossCore;
	using Cirrious.CrossCore.IoC;
	using Cirrious.MvvmCross.ViewModels;
	using JalraNix.Client.Core.Services;
	using JalraNix.Client.Core.ViewModels;

	public class App : MvxApplication
	{
		public override void Initialize()
		{
			InitServices();
			// InitPlugins resolves IPlatformService, so that interface must already be registered
			// when this runs.
			InitPlugins();

			RegisterAppStart<UpdatesViewModel>();
		}

		private void InitServices()
		{
			CreatableTypes()
			.EndingWith("Service")
				.AsInterfaces()
				.RegisterAsLazySingleton();
		}

		private void InitPlugins()
		{
			Cirrious.MvvmCross.Plugins.Email
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.File
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.Json
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.WebBrowser
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.PhoneCall
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.ResourceLoader
				.PluginLoader.Instance.EnsureLoaded();
			Cirrious.MvvmCross.Plugins.ThreadUtils
				.PluginLoader.Instance.EnsureLoaded();

			// The Network plugin is loaded on every platform except WinStore.
			if (Mvx.Resolve<IPlatformService>().Platform != OS.WinStore)
			{
				Acr
					.MvvmCross.Plugins.Network.PluginLoader.Instance.EnsureLoaded();
			}
		}
	}
}
