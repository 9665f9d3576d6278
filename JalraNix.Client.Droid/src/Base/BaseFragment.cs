/*
 * Logs each lifecycle callback of a fragment, with its concrete type name, under one log tag and
 * then defers to MvxFragment unchanged. Fragments deriving from it can trace attach, view
 * creation, start, stop and detach without adding code of their own.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Droid;
using Cirrious.MvvmCross.Droid.Fragging;
using Cirrious.MvvmCross.Droid.Fragging.Fragments;

namespace JalraNix.Client.Droid.Base
{
    public class BaseFragment : MvxFragment
    {
        readonly string LOG_TAG = "Base Fragment";

        /// <summary>
        /// Returns the base view untouched; a derived fragment builds its layout by overriding this
        /// in turn and calling base.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            Android.Util.Log.Info(LOG_TAG, "OnCreateView - " + this.GetType().ToString());
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            Android.Util.Log.Info(LOG_TAG, "OnActivityCreated - " + this.GetType().ToString());
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnAttach(Activity activity)
        {
            Android.Util.Log.Info(LOG_TAG, "OnAttach - " + this.GetType().ToString());
            base.OnAttach(activity);
        }

        public override void OnDetach()
        {
            Android.Util.Log.Info(LOG_TAG, "OnDetach - " + this.GetType().ToString());
            base.OnDetach();
        }

        public override void OnStart()
        {
            Android.Util.Log.Info(LOG_TAG, "OnStart - " + this.GetType().ToString());
            base.OnStart();
        }

        public override void OnStop()
        {
            Android.Util.Log.Info(LOG_TAG, "OnStop - " + this.GetType().ToString());
            base.OnStop();
        }
    }
}
