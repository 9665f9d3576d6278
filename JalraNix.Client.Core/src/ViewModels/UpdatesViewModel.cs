/*
 * Runs an update check through UpdateManager, shows its progress in StatusMessage, then moves on
 * to the platform's main view. CheckForUpdates records the start time and passes three callbacks.
 * Progress only updates the message. Success and Error set a final message, give DelayAction the
 * time still owed to a three-second display, and navigate.
 */
using System;
using System.Linq.Expressions;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.Utility;

namespace JalraNix.Client.Core.ViewModels
{
    public class UpdatesViewModel : MvxViewModel 
    {
        /// <summary>
        /// Optional hook that receives the remaining milliseconds and the final message. Nothing
        /// happens when it is null.
        /// </summary>
        public Action<int, string> DelayAction { get; set; }

        private DateTime _startUpdateTime;

        private string _statusMessage;
        public string StatusMessage { 
            get {
                return _statusMessage;
            }
            set
            {
                _statusMessage = value;
                RaisePropertyChanged(() => StatusMessage);
            }
        }

        public UpdatesViewModel()
        { }

        public void CheckForUpdates()
        {
            this._startUpdateTime = DateTime.UtcNow;
            UpdateManager.CheckUpdatesAsync(Success, Progress, Error);
        }

        private void Success(string message)
        {
            var platformService = Mvx.Resolve<IPlatformService>();
            // On Android the shared MenuViewModel sets up its menu items again, before the switch
            // to the main thread.
            if(platformService.Platform == OS.Droid)
            {
                var menuViewModel = Mvx.Resolve<MenuViewModel>();
                menuViewModel.SetupMenuItems();
            }
            
            InvokeOnMainThread(() =>
                {
                    UpdateStatusMessage(message);
                    DelayViewChange(message);
                    NavigateToMainView();
                });
        }

        private void DelayViewChange(string message)
        {
            if (DelayAction == null)
                return;
            
            const int maxTimeDisplayeMessage = 3000; // milleseconds

            DateTime utcNow = DateTime.UtcNow;
            TimeSpan timeSinceStart = utcNow - this._startUpdateTime;
            // The remaining time is 3000 minus the elapsed time, kept between 0 and 3000. A check
            // that took 1200 ms gives 1800; one that took 5000 ms gives 0.
            int diff = Math.Max(0, maxTimeDisplayeMessage - (int)Math.Min(timeSinceStart.TotalMilliseconds, maxTimeDisplayeMessage));

            DelayAction(diff, message);
        }

        private void Progress(string message)
        {
            InvokeOnMainThread(() =>
                {
                    UpdateStatusMessage(message);
                });
        }

        private void Error(string message)
        {
            InvokeOnMainThread(() =>
                {
                    // The callback's own message is not shown; this fixed text is shown instead.
                    UpdateStatusMessage("Error communicating with update service.");
                    DelayViewChange("Error communicating with update service.");
                    NavigateToMainView();
                });
        }

        private void UpdateStatusMessage(string message)
        {
            this.StatusMessage = message;
        }

        private void NavigateToMainView()
        {
            var platformService = Mvx.Resolve<IPlatformService>();

            // UseTabbedUI takes priority over the platform. Tabs are shown when it is set,
            // otherwise the matrix view on Android, otherwise the panorama view.
            if (platformService.UseTabbedUI == true)
            {
                ShowViewModel<Core.ViewModels.TabsViewModel>();
            }
            else if(platformService.Platform == OS.Droid)
            {
                ShowViewModel<Core.ViewModels.MatrixViewModel>();
            }
            else
            {
                ShowViewModel<Core.ViewModels.PanoramaViewModel>();
            }
        }
    }
}
