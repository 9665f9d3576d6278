/*
 * Backs the About screen. The constructor fills AboutText from the team settings that DataManager
 * returns. Commands open the updates screen, compose a feedback email to the support address, or
 * show the privacy and legal pages through the injected web browser task.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System;
    using System.Linq.Expressions;
    using System.Windows.Input;
    using JalraNix.Client.Core.Entities;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Plugins.Email;
    using Cirrious.MvvmCross.Plugins.WebBrowser;
    using Cirrious.MvvmCross.ViewModels;
    using JalraNix.Client.Core.Managers;
    
    public class AboutViewModel : MvxViewModel {
        private readonly IMvxWebBrowserTask _webBrowser;
        /// <summary>
        /// Placeholder texts stay visible until something assigns VersionName or AboutText.
        /// </summary>
        private string _versionName = "X.X";
        private string _aboutText = "???";
        private MvxCommand _updateClicked;
        private MvxCommand _feedbackClicked;
        
        public AboutViewModel(IMvxWebBrowserTask webBrowser) {
            _webBrowser = webBrowser;
            // Update runs inside the constructor, so AboutText already holds the team text before
            // any view binds to it.
            this.Update();
        }
        
        private void Update() {
            var settings = DataManager.GetTeamSettings();
            this.AboutText = settings.AppAboutText;
        }
        
        public ICommand UpdateClicked {
            get {
                // The command is built on first read and cached, so every binding gets the same
                // instance.
                this._updateClicked = this._updateClicked ?? new MvxCommand(this.DoUpdate);
                return this._updateClicked;
            }
        }
        
        public void DoUpdate() {
            this.ShowViewModel<UpdatesViewModel>();
        }
        
        public ICommand FeedbackClicked {
            get {
                this._feedbackClicked = this._feedbackClicked ?? new MvxCommand(this.DoFeedbackClicked);
                return this._feedbackClicked;
            }
        }
        
        private void DoFeedbackClicked() {
            var recipient = CurrentSettings.SupportEmail;
            var task = Mvx.Resolve<IMvxComposeEmailTask>();
            var subject = CurrentSettings.AppShortName + ": Feedback";
            // Arguments are recipient, no cc, a subject such as "Foo: Feedback" when AppShortName
            // is "Foo", an empty body and false for an HTML body.
            task.ComposeEmail(recipient, null, subject, string.Empty, false);
        }
        
        public ICommand PrivacyClicked {
            get {
                // A new command is created on each read here and in LegalClicked, unlike the
                // cached commands above.
                return new MvxCommand(()=>_webBrowser.ShowWebPage(Settings.PrivacyUrl));
            }
        }
        
        public ICommand LegalClicked {
            get {
                return new MvxCommand(()=>_webBrowser.ShowWebPage(Settings.LegalUrl));
            }
        }
        
        public String VersionName {
            get {
                return this._versionName;
            }
            set {
                this._versionName = value;
                this.RaisePropertyChanged(()=> VersionName);
            }
        }
        
        public string AboutText {
            get {
                return this._aboutText;
            }
            // This setter raises no PropertyChanged, so views only see the value that was present
            // when they bound.
            set {
                this._aboutText = value;
            }
        }
    }
}
