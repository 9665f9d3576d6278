/*
 * Sends screen views and events to Google Analytics through a single tracker supplied by the
 * caller.
 */
using System;
using Android;
using Android.Gms.Analytics;
using Java.Util;
using JalraNix.Client.Core.Services;

namespace JalraNix.Client.Droid.Services
{
    public class AnalyticsService : IAnalyticsService
    {
        readonly Tracker _tracker;

        public AnalyticsService(Tracker tracker)
        {
            _tracker = tracker;
        }

        public void TrackPage(string name)
        {
            // The screen name stays on the tracker, so later hits, events included, carry it until
            // the next TrackPage.
            _tracker.SetScreenName(name);
            _tracker.Send(new HitBuilders.ScreenViewBuilder().Build());
        }

        public void SendEvent(string category,
        string action = null,
        string label = null,
        long value = 0)
        {
            // Empty or whitespace categories are rejected as well as null ones.
            if (string.IsNullOrWhiteSpace(category))
            {
                throw new ArgumentNullException(nameof(category));
            }

            var eventBuilder = new HitBuilders.EventBuilder(category, action);

            eventBuilder.SetLabel(label);
            // A caller that omits value sends 0.
            eventBuilder.SetValue(value);
            _tracker.Send(eventBuilder.Build());
        }
    }
}
