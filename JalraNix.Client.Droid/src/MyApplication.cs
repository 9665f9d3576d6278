/*
 * Keeps the app-wide Android context in a static field set at startup. From that context it builds
 * Google Analytics trackers, creating each on first request and caching it per TrackerName. Under
 * memory pressure it resolves the ICustomPresenter singleton that Setup registers and asks it to
 * finish the current activity. GetTracker depends on OnCreate having run, because
 * GoogleAnalytics.GetInstance is given the stored context.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.Runtime;
using Cirrious.CrossCore;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;

namespace JalraNix.Client.Droid
{
    [Application]
    public class MyApplication : Application
    {
        public enum TrackerName
        {
            AppTracker,
            GlobalTracker,
            EcommerceTracker,
        }

        public static readonly string TrackingId = CurrentSettings.GoogleAnalyticsIdAndroid;

        /// <summary>
        /// Tracker cache keyed by TrackerName; every entry is built from the same TrackingId.
        /// </summary>
        private static readonly JavaDictionary<TrackerName, Tracker> Trackers = new JavaDictionary<TrackerName, Tracker>();
        /// <summary>
        /// Null until OnCreate runs.
        /// </summary>
        static Context context;

        public MyApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            base.OnCreate();
            context = Application.Context;
        }

        public static Context GetAppContext()
        {
            return context;
        }

        private static Tracker GetTracker(TrackerName trackerId)
        {
            // Returns the cached tracker, so repeated DefaultTracker reads share one instance.
            if (Trackers.ContainsKey(trackerId))
                return Trackers[trackerId];

            var analytics = GoogleAnalytics.GetInstance(GetAppContext());
            var t = analytics.NewTracker(TrackingId);

            Trackers.Add(trackerId,t);
            return t;
        }

        public static Tracker DefaultTracker
        {
            get { return GetTracker(TrackerName.AppTracker); }
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            var presenter = Mvx.GetSingleton<ICustomPresenter>();
            presenter.FinishActivity();
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            base.OnTrimMemory(level);
            // Only the Background, Moderate and Complete levels finish the activity; any other
            // level, such as UiHidden, falls through with no action.
            switch (level)
            {
                case TrimMemory.Background:
                case TrimMemory.Moderate:
                case TrimMemory.Complete:
                    var presenter = Mvx.GetSingleton<ICustomPresenter>();
                    presenter.FinishActivity();
                    break;
            }
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
        }
    
        void MyApp_UnhandledExceptionHandler(object sender, RaiseThrowableEventArgs e)
        {
            throw e.Exception;
        }

        protected override void Dispose(bool disposing)
        {
            AndroidEnvironment.UnhandledExceptionRaiser -= MyApp_UnhandledExceptionHandler;
            base.Dispose(disposing);
        }
    }
}
