/*
 * Platform analytics contract: record a page view by name, or send an event whose action, label
 * and value are optional.
 */
namespace JalraNix.Client.Core.Services
{
    public interface IAnalyticsService
    {
        void TrackPage(string name);
        void SendEvent(string category, string action = null, string label = null, long value = 0);
    }
}
