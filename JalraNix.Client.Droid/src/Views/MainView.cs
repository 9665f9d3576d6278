/*
 * Hosts the app's main screen: it tells a shared presenter that this activity displays eleven view
 * models and maps ten of them to fragment types with screen titles. On creation it sets the
 * layout, registers the device through the notifications service and sets up HockeyApp crash
 * reporting, update checks and tracing when an identifier is configured. Usage tracking starts on
 * every resume and stops on every pause.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.ViewModels;
using JalraNix.Client.Droid.Base;
using JalraNix.Client.Droid.Fragments;
using JalraNix.Client.Droid.Services;
using Cirrious.CrossCore;

namespace JalraNix.Client.Droid.Views
{
    [Activity]
    public class MainView : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The layout id is set before base.OnCreate runs, so it is already in place when the
            // base class starts up.
            SetContentViewId(Resource.Layout.Main);
            base.OnCreate(bundle);

            // The notifications service comes from the MvvmCross container, and the activity
            // passes itself to RegisterDevice.
            var notificationService = Mvx.Resolve<NotificationsService>();
            notificationService.RegisterDevice(this);

            SetupHockeyApp();
        }

        protected void SetupHockeyApp()
        {
            // An empty or whitespace identifier skips every HockeyApp step below, including the
            // process-wide exception handlers.
            if(string.IsNullOrWhiteSpace(CurrentSettings.HockeyAppAndroidGuid))
                return;

            HockeyApp.CrashManager.Register (this, CurrentSettings.HockeyAppAndroidGuid);
            HockeyApp.UpdateManager.Register (this, CurrentSettings.HockeyAppAndroidGuid);
            HockeyApp.TraceWriter.Initialize ();

            // The handlers below are static, so they are added once, not again by a recreated
            // activity.
            if(_CrashHandlerRegistered)
                return;
            _CrashHandlerRegistered = true;

            // Setting Handled to true tells the Android runtime the exception was dealt with once
            // its trace has been written.
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) => {
                HockeyApp.TraceWriter.WriteTrace(args.Exception);
                args.Handled = true;
            };
            // These two handlers only write a trace and leave the exception's outcome unchanged.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) => {
                HockeyApp.TraceWriter.WriteTrace(args.ExceptionObject);
            };
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (sender, args) => {
                HockeyApp.TraceWriter.WriteTrace(args.Exception);
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Registration repeats on every resume, with the empty-identifier check that
            // SetupHockeyApp applies.
            if(!string.IsNullOrWhiteSpace(CurrentSettings.HockeyAppAndroidGuid))
                HockeyApp.CrashManager.Register (this, CurrentSettings.HockeyAppAndroidGuid);
            // StartUsage here pairs with StopUsage in OnPause, so tracking covers the time the
            // activity is in the foreground.
            HockeyApp.Tracking.StartUsage (this);
        }

        protected override void OnPause()
        {
            // Usage tracking stops before the base pause logic runs.
            HockeyApp.Tracking.StopUsage (this);
            base.OnPause ();
        }

        protected override void OnStart()
        {
            // The presenter is a shared singleton, and each call below ties one view model type to
            // this activity.
            var presenter = Mvx.GetSingleton<ICustomPresenter>();

            presenter.Register(typeof (MainViewModel), this);
            presenter.Register(typeof (AboutViewModel), this);
            presenter.Register(typeof (CategoriesViewModel), this);
            presenter.Register(typeof (CategoryViewModel), this);
            presenter.Register(typeof (TopicViewModel), this);
            presenter.Register(typeof (DatewiseViewModel), this);
            presenter.Register(typeof (DocumentViewModel), this);
            presenter.Register(typeof (MatrixViewModel), this);
            presenter.Register(typeof (SearchViewModel), this);
            presenter.Register(typeof (SpecialistsViewModel), this);
            presenter.Register(typeof (UpdatesViewModel), this);

            // Register takes a view model type, a fragment type and a title, and five view models
            // share the "Library" title.
            Register(typeof(MainViewModel), typeof(LatestFragment), "Latest articles");
            Register(typeof(AboutViewModel), typeof(AboutFragment), "About");
            Register(typeof(CategoriesViewModel), typeof(CategoriesFragment), "Library");
            Register(typeof(CategoryViewModel), typeof(CategoryFragment), "Library");
            Register(typeof(TopicViewModel), typeof(TopicFragment), "Library");
            Register(typeof(DatewiseViewModel), typeof(DateWiseCategoryFragment), "Library");
            Register(typeof(DocumentViewModel), typeof(DocumentFragment), "Library");
            Register(typeof(MatrixViewModel), typeof(MatrixFragment), "Matrix");
            Register(typeof(SearchViewModel), typeof(SearchFragment), "Search");
            Register(typeof(SpecialistsViewModel), typeof(SpecialistsFragment), "Find a specialist");

            // All registrations are done before base.OnStart, so they exist when the base start
            // logic runs.
            base.OnStart();
        }
    }
}
