using Refractored.MvxPlugins.Settings;
using Cirrious.CrossCore.Plugins;

namespace JalraNix.Client.Droid.Bootstrap
{
    /// <summary>
    /// Registers the Refractored Settings plugin loader for Android at startup.
    /// </summary>
    public class SettingsPluginBootstrap
    : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
