/*
 * Tells shared code that it runs on Android and should not use a tabbed interface.
 */
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Droid.Services
{
    public class DroidPlatformService : IPlatformService
    {
        public bool UseTabbedUI { get { return false; } }
        public OS Platform { get { return OS.Droid; } }
    }
}
