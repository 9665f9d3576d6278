using System.Reflection;
using System.Resources;
using JalraNix.Client.Core.Entities;

namespace JalraNix.Client.Core.Services
{
    public class DefaultResourceLoaderServiceManual : IResourceLoaderService
    {
        private static readonly ResourceManager rm;

        /// <summary>
        /// The lookup uses the "JalraNix.Client.Core.Settings" resources embedded in the assembly that
        /// holds CurrentSettings. If a name is missing, GetString returns null.
        /// </summary>
        static DefaultResourceLoaderServiceManual()
        {
            rm = new ResourceManager(
                "JalraNix.Client.Core.Settings", // name of .resx root
                typeof(CurrentSettings)
                    .GetTypeInfo().Assembly // main assembly
                );
        }

        // required to implement the IResourceLoaderService
        public string GetString(string name)
        {
            return rm.GetString(name);
        }
    }
}
