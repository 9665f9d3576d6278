/*
 * Android activity that shows the Main layout, registers the device for push notifications and,
 * when a HockeyApp GUID is configured, sets up crash reporting, update checks and exception
 * tracing. Usage tracking starts on resume and stops on pause. Each time the activity starts, it
 * registers itself with the custom presenter as the host of a set of view models and maps them to
 * fragments and section titles before the base start runs.
 */
using JalraNix.Client.Droid.Base;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.ViewModels;
using JalraNix.Client.Droid.Fragments;
using JalraNix.Client.Droid.Services;
using Android.App;
using Android.OS;
using Android.Content;
using HockeyApp;
using System.Threading.Tasks;
using System;
using Android.Runtime;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;

namespace JalraNix.Client.Droid.Views
{
    [Activity]
    public class MatrixView : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            SetContentViewId(Resource.Layout.Main);
            base.OnCreate(bundle);

            //Register device for push notifications
            Mvx.Resolve<NotificationsService>().RegisterDevice(this);
            SetupHockeyApp();
        }

        protected void SetupHockeyApp()
        {
            // An empty or whitespace GUID turns off the whole setup: no crash or update
            // registration, no trace writer and no global exception handlers.
            if (string.IsNullOrWhiteSpace(CurrentSettings.HockeyAppAndroidGuid) == true)
            {
                return;
            }

            CrashManager.Register(this, CurrentSettings.HockeyAppAndroidGuid);
            UpdateManager.Register(this, CurrentSettings.HockeyAppAndroidGuid);

            // The trace writer is set up on each call, before the guard below, so only the handler
            // attachment happens once.
            TraceWriter.Initialize();

            // These handlers are static, so they are attached once, not again each time the
            // activity is recreated.
            if (_CrashHandlerRegistered)
            {
                return;
            }
            _CrashHandlerRegistered = true;
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) =>
            {
                TraceWriter.WriteTrace(args.Exception);
                // Marking the exception handled stops the Android runtime from treating it as
                // unhandled after it has been traced.
                args.Handled = true;
            };
            // The exception object is traced only; this event offers no way to mark it handled.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                TraceWriter.WriteTrace(args.ExceptionObject);
            };
            // The exception is traced but not marked observed, so the default handling of
            // unobserved task exceptions still applies.
            TaskScheduler.UnobservedTaskException += (sender, args) =>
            {
                TraceWriter.WriteTrace(args.Exception);
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (string.IsNullOrWhiteSpace(CurrentSettings.HockeyAppAndroidGuid) == false)
            {
                // Uses the same GUID check as setup, so crash reporting is registered again on
                // each resume only when a GUID is configured.
                CrashManager.Register(this, CurrentSettings.HockeyAppAndroidGuid);
            }
            Tracking.StartUsage(this);
        }

        protected override void OnPause()
        {
            // Stops the usage tracking that OnResume started, before the base pause runs.
            Tracking.StopUsage(this);
            base.OnPause();
        }

        protected override void OnStart()
        {
            var presenter = Mvx.GetSingleton<ICustomPresenter>();

            //Register the view models this activity presents
            presenter.Register(typeof(AboutViewModel), this);
            presenter.Register(typeof(CategoriesViewModel), this);
            presenter.Register(typeof(CategoryViewModel), this);
            presenter.Register(typeof(TopicViewModel), this);
            presenter.Register(typeof(DatewiseViewModel), this);
            presenter.Register(typeof(DocumentViewModel), this);
            presenter.Register(typeof(MatrixViewModel), this);
            presenter.Register(typeof(SearchViewModel), this);
            presenter.Register(typeof(SpecialistsViewModel), this);
            presenter.Register(typeof(UpdatesViewModel), this);

            // Each fragment is tied to its view model under a section title, and several view
            // models share "Library".
            Register(typeof(AboutViewModel), typeof(AboutFragment), "About");
            Register(typeof(CategoriesViewModel), typeof(CategoriesFragment), "Library");
            Register(typeof(CategoryViewModel), typeof(CategoryFragment), "Library");
            Register(typeof(TopicViewModel), typeof(TopicFragment), "Library");
            Register(typeof(DatewiseViewModel), typeof(DateWiseCategoryFragment), "Library");
            Register(typeof(DocumentViewModel), typeof(DocumentFragment), "Library");
            Register(typeof(MatrixViewModel), typeof(MatrixFragment), "Quick Charts");
            Register(typeof(SearchViewModel), typeof(SearchFragment), "Search");
            Register(typeof(SpecialistsViewModel), typeof(SpecialistsFragment), "Find a specialist");

            // The base start runs only after every view model and fragment above is registered.
            base.OnStart();
        }
    }
}
