/*
 * Registers the MvvmCross Email plugin loader through the plugin bootstrap base.
 */
using Cirrious.MvvmCross.Plugins.Email;
using Cirrious.CrossCore.Plugins;

namespace JalraNix.Client.Droid.Bootstrap
{
    public class EmailPluginBootstrap
    : MvxPluginBootstrapAction<PluginLoader>
    {
    }
}
