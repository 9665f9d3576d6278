/*
 * Shows a splash-themed updates screen that starts an update check. It closes itself when the view
 * model calls back.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Views;
using JalraNix.Client.Core.ViewModels;

namespace JalraNix.Client.Droid.Views
{
    [Activity(NoHistory = true,
        Theme = "@style/Theme.Splash",
        Label = "Updates",
        Icon = "@drawable/icon")]
    public class UpdatesView : MvxActivity
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.Updates);
            var vm = (UpdatesViewModel) ViewModel;
            vm.CheckForUpdates ();
            // When the view model invokes DelayAction, a positive delay shows the message as a
            // long toast. In every case the activity then finishes, and NoHistory keeps it off the
            // back stack.
            vm.DelayAction = (delayMs, message) => {
                if(delayMs > 0)
                    global::Android.Widget.Toast.MakeText(this, message, ToastLength.Long).Show();
                Finish();
            };
        }
    }
}
