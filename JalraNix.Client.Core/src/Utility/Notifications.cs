using Cirrious.CrossCore;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Core.Utility
{
    public static class Notifications
    {
        /// <summary>
        /// For example, "my app" on Android gives "JalraNix-MY_APP-Android". Spaces become underscores
        /// and the code is upper-cased.
        /// </summary>
        public static string ChannelName(string appShortCode)
        {
            var platformService = Mvx.Resolve<IPlatformService>();
            return string.Format("JalraNix-{0}-{1}", appShortCode.Replace(" ", "_").ToUpper(), platformService.Platform.ToString());
        }

        /// <summary>
        /// The appShortCode argument is ignored. The tag is always built from
        /// CurrentSettings.AppShortCode.
        /// </summary>
        public static string AppTag(string appShortCode)
        {
            return "JALRANIX_" + CurrentSettings.AppShortCode.Replace(" ", "_").ToUpper();
        }
    }
}
