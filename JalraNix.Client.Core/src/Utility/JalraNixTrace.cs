using Cirrious.CrossCore.Platform;

namespace JalraNix.Client.Core.Utility
{
    public static class JalraNixTrace
    {
        public const string Tag = "JalraNix";
        /// <summary>
        /// Every message goes out under the single "JalraNix" tag, with args passed on for formatting.
        /// </summary>
        public static void Trace(string message, params object[] args)
        {
            MvxTrace.TaggedTrace(Tag, message, args);
        }
    }
}
