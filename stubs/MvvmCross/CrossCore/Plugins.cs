// Stand-in for MvvmCross 3's Cirrious.CrossCore.Plugins: plugin loaders and the bootstrap action
// that a platform project declares to load one at start.
using System;

namespace Cirrious.CrossCore.Plugins
{
	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	/// <summary>Run by the platform setup at start.</summary>
	public interface IMvxBootstrapAction
	{
		void Run();
	}

	public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction
		where TPluginLoader : IMvxPluginLoader
	{
		public virtual void Run()
		{
			var instance = typeof(TPluginLoader).GetField("Instance").GetValue(null);
			((IMvxPluginLoader)instance).EnsureLoaded();
		}
	}

	/// <summary>Base of the stand-in loaders: registers the plugin's services unless they already are.</summary>
	public abstract class MvxStandInPluginLoader : IMvxPluginLoader
	{
		/// <summary>The service whose registration marks the plugin as loaded.</summary>
		protected abstract Type ServiceType { get; }

		public void EnsureLoaded()
		{
			lock (this)
			{
				if (!Mvx.CanResolve(ServiceType))
					Load();
			}
		}

		protected abstract void Load();
	}
}
