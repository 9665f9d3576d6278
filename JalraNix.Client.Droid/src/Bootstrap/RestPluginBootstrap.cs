using MvvmCrossUtilities.Plugins.Rest;
using Cirrious.CrossCore.Plugins;

namespace JalraNix.Client.Droid.Bootstrap
{
    /// <summary>
    /// Registers the MvvmCrossUtilities Rest plugin loader for Android at startup.
    /// </summary>
    public class RestPluginBootstrap
    : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
