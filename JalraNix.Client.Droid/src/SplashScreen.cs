/*
 * Launcher activity that shows the splash layout while MvvmCross runs Setup and starts the app.
 */
using Android.App;
using Android.OS;
using Cirrious.MvvmCross.Droid.Views;

namespace JalraNix.Client.Droid
{
    [Activity(Icon="@drawable/icon", MainLauncher = true, Theme="@style/Theme.Splash")]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen) { }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
