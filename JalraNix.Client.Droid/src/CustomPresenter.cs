using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Droid.Base;

namespace JalraNix.Client.Droid
{
    /// <summary>
    /// Sends a request to the running activity that registered its view-model type, so it shows as
    /// a fragment there; any other request opens the activity named after its view model.
    /// </summary>
    public class CustomPresenter : MvxAndroidViewPresenter, ICustomPresenter
    {
        private readonly Dictionary<Type, IFragmentHost> _hosts = new Dictionary<Type, IFragmentHost>();

        public void Register(Type viewModelType, IFragmentHost host)
        {
            _hosts[viewModelType] = host;
        }

        public override void Show(MvxViewModelRequest request)
        {
            IFragmentHost host;
            // A host that is no longer running (finished for the updates screen, or stopped) is
            // passed over, so the request opens a fresh activity instead.
            if (_hosts.TryGetValue(request.ViewModelType, out host) && IsRunning(host) && host.Show(request))
                return;

            base.Show(request);
        }

        public void FinishActivity()
        {
            var activity = Activity;
            if (activity != null)
                activity.Finish();
        }

        private static bool IsRunning(IFragmentHost host)
        {
            var activity = host as BaseActivity;
            return activity == null || activity.IsRunning;
        }
    }
}
