/*
 * Reports the running platform, which UpdateManager branches on, and whether a tabbed UI is used.
 */
namespace JalraNix.Client.Core.Services
{
    public interface IPlatformService
    {
        OS Platform { get; }
        bool UseTabbedUI { get; }
    }

    public enum OS
    {
        Droid,
        Touch,
        WinPhone,
        WinStore
    }
}
