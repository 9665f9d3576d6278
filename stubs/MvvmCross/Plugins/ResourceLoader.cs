// Stand-in for the MvvmCross 3 ResourceLoader plugin: reads the app's bundled assets
// (MvxStandInHost.AssetsFolder, the Assets folder of the Android project).
using System;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.CrossCore.Platform
{
	public interface IMvxResourceLoader
	{
		bool ResourceExists(string resourcePath);
		string GetTextResource(string resourcePath);
		void GetResourceStream(string resourcePath, Action<Stream> streamAction);
	}
}

namespace Cirrious.MvvmCross.Plugins.ResourceLoader
{
	public class MvxAssetsResourceLoader : IMvxResourceLoader
	{
		private readonly string _assets;

		public MvxAssetsResourceLoader(string assets)
		{
			_assets = assets;
		}

		public bool ResourceExists(string resourcePath)
		{
			return System.IO.File.Exists(Path.Combine(_assets, resourcePath));
		}

		public string GetTextResource(string resourcePath)
		{
			return System.IO.File.ReadAllText(Path.Combine(_assets, resourcePath));
		}

		public void GetResourceStream(string resourcePath, Action<Stream> streamAction)
		{
			using (var stream = System.IO.File.OpenRead(Path.Combine(_assets, resourcePath)))
				streamAction(stream);
		}
	}

	public class PluginLoader : MvxStandInPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		protected override Type ServiceType { get { return typeof(IMvxResourceLoader); } }

		protected override void Load()
		{
			Mvx.RegisterSingleton<IMvxResourceLoader>(new MvxAssetsResourceLoader(MvxStandInHost.AssetsFolder));
		}
	}
}
