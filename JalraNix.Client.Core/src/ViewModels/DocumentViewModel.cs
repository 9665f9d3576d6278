/*
 * Shows one document at a time. Init records whether the document came from a date-wise list and
 * whether next and previous buttons show, then fetches the document asynchronously. The next and
 * previous commands refetch using the neighbour ids the current Item carries. Each result replaces
 * Item on the main thread and rebuilds the breadcrumb. The share properties and DoShareDocument
 * format the loaded Item for the external share service.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System;
    using System.Linq.Expressions;
    using System.Text;
    using System.Windows.Input;
    using JalraNix.Client.Core.Entities;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using JalraNix.Client.Core.Managers;
    using JalraNix.Client.Core.Services;
    using JalraNix.Shared.Models;
    
    public class DocumentViewModel : MvxViewModel {
        private Document _item;
        private string _breadcrumb;
        private bool _showNextPrevious;
        private MvxCommand _nextDocumentClicked;
        private MvxCommand _prevDocumentClicked;
        
        /// <summary>
        /// This only decides the breadcrumb format in BuildBreadcrumbTitle.
        /// </summary>
        public bool IsDateWise { get; set; }
        
        public Document Item {
            get {
                return this._item;
            }
            set {
                this._item = value;
                this.RaisePropertyChanged(()=> this.Item);
            }
        }
        
        public string HtmlShareMessage {
            get {
                var resultBuilder = new StringBuilder();
                // The message is wrapped in html and body tags and carries the link twice, once as
                // an anchor on the title and once as raw text.
                resultBuilder.AppendFormat("<html><body>The following DorbeNor article is being shared with you via our {0} app...<br/><br/>", 
                    CurrentSettings.AppShortName);
                resultBuilder.AppendFormat("<a href=\"{0}\">{1}</a><br/><br/>", ShareLinkUrl, this.Item.Title);
                resultBuilder.AppendFormat("Author: {0}<br/>", this.Item.AuthorName);
                resultBuilder.AppendFormat("Published: {0}<br/><br/>", this.Item.PubDate.ToString("yyyy-MM-dd"));
                resultBuilder.AppendFormat("Link: {0}<br/></body></html>", ShareLinkUrl);
                return resultBuilder.ToString();
            }
        }
        
        public string PlainShareMessage {
            get {
                var resultBuilder = new StringBuilder();
                resultBuilder.AppendFormat("The following DorbeNor article is being shared with you via our {0} app..." + Environment.NewLine + Environment.NewLine, 
                    CurrentSettings.AppShortName);
                resultBuilder.AppendFormat("{0}" + Environment.NewLine + Environment.NewLine, this.Item.Title);
                resultBuilder.AppendFormat("Author: {0}" + Environment.NewLine, this.Item.AuthorName);
                resultBuilder.AppendFormat("Published: {0}" + Environment.NewLine + Environment.NewLine, this.Item.PubDate.ToString("yyyy-MM-dd"));
                resultBuilder.AppendFormat("Link: {0}" + Environment.NewLine, ShareLinkUrl);
                return resultBuilder.ToString();
            }
        }
        
        /// <summary>
        /// The format is the same as in DocumentListViewModel: RestApiUrl, then "doc/", the
        /// lowercased AppShortCode and the Item id.
        /// </summary>
        private string ShareLinkUrl {
            get {
                return $"{CurrentSettings.RestApiUrl}doc/{CurrentSettings.AppShortCode.ToLower()}/{this.Item.Id}";
            }
        }
        
        public string Breadcrumb {
            get {
                return this._breadcrumb;
            }
            set {
                this._breadcrumb = value.Replace("> DATEWISE", "");
                this.RaisePropertyChanged(()=> this.Breadcrumb);
            }
        }
        
        public bool ShowNextPrevious {
            get {
                return this._showNextPrevious;
            }
            set {
                this._showNextPrevious = value;
                this.RaisePropertyChanged(()=> ShowNextPrevious);
            }
        }
        
        /// <summary>
        /// These parameters come from navigation. TopicViewModel passes isFromCategory true to show
        /// next and previous, while CategoryViewModel omits it, so the default false hides them.
        /// </summary>
        public void Init(int id, bool isDateWise, bool isFromCategory = false) {
            this.IsDateWise = isDateWise;
            ShowNextPrevious = isFromCategory;
            StartUpdate(id, isDateWise);
        }
        
        private void StartUpdate(int id, bool _isDateWise) {
            DocumentManager.GetDocumentAsync(id, this.Success, this.Error);
        }
        
        public ICommand NextDocumentClicked {
            get {
                this._nextDocumentClicked = this._nextDocumentClicked ?? new MvxCommand(this.DoNextDocumentClicked);
                return this._nextDocumentClicked;
            }
        }
        
        private void DoNextDocumentClicked() {
            // A neighbour id of 0 or less means there is no further document, so the command does
            // nothing.
            if (Item.NextItem > 0) {
                StartUpdate(Item.NextItem,IsDateWise);
            }
        }
        
        public ICommand PrevDocumentClicked {
            get {
                this._prevDocumentClicked = this._prevDocumentClicked ?? new MvxCommand(this.DoPrevDocumentClicked);
                return this._prevDocumentClicked;
            }
        }
        
        private void DoPrevDocumentClicked() {
            if (Item.PrevItem > 0) {
                StartUpdate(Item.PrevItem, IsDateWise);
            }
        }
        
        public void DoShareDocument() {
            // This sends the app name, both message forms and the link, so Item must already be
            // loaded.
            Mvx.Resolve<IExternalShareService>().ShareDocument(CurrentSettings.AppName, HtmlShareMessage, PlainShareMessage, ShareLinkUrl);
        }
        
        private void Success(Document document) {
            this.InvokeOnMainThread(()=> {
                // A "Read" event with the title as label is logged on every successful load,
                // including loads from next and previous.
                Mvx.Resolve<IAnalyticsService>().SendEvent("Document","Read", document.Title, 0);
                this.Item = document;
                BuildBreadcrumbTitle();
            });
        }
        
        private void Error(Exception ex) {
            this.InvokeOnMainThread(()=> {
                // Only Markup is set, so the breadcrumb is not rebuilt. NextItem and PrevItem are
                // zero, so the next and previous commands stop until a load succeeds.
                var couldNotDownloadDocument = new Document() { Markup = $"{ex.Message} --- trace:{ex.StackTrace}" };
                this.Item = couldNotDownloadDocument;
            });
        }
        
        private void BuildBreadcrumbTitle() {
            // With CategoryName "News" and TopicName "Sport", a date-wise document shows "News"
            // and any other shows "News > Sport".
            if (IsDateWise) {
                Breadcrumb = Item.CategoryName;
            } else {
                Breadcrumb = $"{Item.CategoryName} > {Item.TopicName}";
            }
        }
    }
}
