/*
 * Drives a document list beside one open document. Init picks a list by the From source and wraps
 * each entry in a DocumentListViewItem, then fetches one document asynchronously to show as Item.
 * Success and Error both post to the main thread. Success sets Item and builds Breadcrumb from
 * From and the loaded document; Error puts the exception text into an otherwise empty Document.
 * Selecting a list entry only fetches that document while the list stays. The share properties
 * read Item, so they need a loaded document.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using JalraNix.Client.Core.Entities;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using JalraNix.Client.Core.ItemModels;
    using JalraNix.Client.Core.Managers;
    using JalraNix.Client.Core.Services;
    using JalraNix.Shared.Models;
    
    public class DocumentListViewModel : MvxViewModel {
        private List<DocumentListViewItem> _documents;
        private Document _item;
        private string _breadcrumb;
        private MvxCommand<DocumentListViewItem> _selectDocumentFromList;
        
        /// <summary>
        /// From and InitialDocId keep the navigation arguments. IsDateWise stays true unless a
        /// topic list was chosen.
        /// </summary>
        public String From { get; set; }
        
        public int InitialDocId { get; set; }
        
        public bool IsDateWise { get; set; }
        
        public List<DocumentListViewItem> Documents {
            get {
                return this._documents;
            }
            set {
                this._documents = value;
                this.RaisePropertyChanged(()=> this.Documents);
            }
        }
        
        public Document Item {
            get {
                return this._item;
            }
            set {
                this._item = value;
                this.RaisePropertyChanged(()=> this.Item);
            }
        }
        
        public String Breadcrumb {
            get {
                return this._breadcrumb;
            }
            set {
                // The text "> DATEWISE" is removed wherever it appears; for example "News >
                // DATEWISE" becomes "News " with the trailing space kept. A null value would throw
                // here.
                this._breadcrumb = value.Replace("> DATEWISE", "");
                this.RaisePropertyChanged(()=> this.Breadcrumb);
            }
        }
        
        /// <summary>
        /// The meaning of id depends on from: for "category" it is a category id, and for every
        /// other source it is a document id. Any other value of from throws.
        /// </summary>
        public void Init(int id, String from) {
            IsDateWise = true;
            this.From = from;
            this.InitialDocId = id;
            var documents = new List<Document>();
            switch (this.From) {
                case "latest":
                    documents = DocumentManager.GetLatestDocuments();
                    break;
                case "search":
                    // For "search", the document's category decides the list: a "DateWise"
                    // category lists its date-wise documents, and any other category lists the
                    // documents of the document's topic.
                    var category = DataManager.GetCategory(DataManager.GetDocumentWithoutMarkup(id).CategoryId);
                    if (category.Type == "DateWise") {
                        documents = DocumentManager.GetDateWiseDocuments(category.Id);
                    } else {
                        documents = DocumentManager.GetTopicDocuments(DataManager.GetDocumentTopicId(id));
                        IsDateWise = false;
                    }
                    break;
                case "category":
                    documents = DocumentManager.GetDateWiseDocuments(id);
                    break;
                case "topic":
                    documents = DocumentManager.GetTopicDocuments(DataManager.GetDocumentTopicId(id));
                    IsDateWise = false;
                    break;
                default:
                    throw new Exception("Invalid document source");
            }
            this.Documents = new List<DocumentListViewItem>(documents.Select(d=> { return new DocumentListViewItem(d); }));
            // For "category", id is not a document id, so the first listed document is opened
            // instead. With an empty list the category id itself goes to StartUpdate.
            if (From.Equals("category") && Documents.Any()) {
                StartUpdate(Documents[0].Id);
            } else {
                StartUpdate(id);
            }
        }
        
        private void StartUpdate(int id) {
            // The result arrives only through the Success or Error callback.
            DocumentManager.GetDocumentAsync(id, this.Success, this.Error);
        }
        
        private void Success(Document document) {
            this.InvokeOnMainThread(()=> {
                this.Item = document;
                BuildBreadcrumbTitle();
            });
        }
        
        public string HtmlShareMessage {
            get {
                var resultBuilder = new StringBuilder();
                // This is an HTML fragment with no html or body wrapper, unlike the one in
                // DocumentViewModel. PubDate is written as zero-padded year-month-day.
                resultBuilder.AppendFormat("The following DorbeNor article is being shared with you via our {0} app...<br/><br/>", 
                    CurrentSettings.AppShortName);
                resultBuilder.AppendFormat("<a href=\"{0}\">{1}</a><br/><br/>", ShareLinkUrl, this.Item.Title);
                resultBuilder.AppendFormat("Author: {0}<br/>", this.Item.AuthorName);
                resultBuilder.AppendFormat("Published: {0}<br/><br/>", this.Item.PubDate.ToString("yyyy-MM-dd"));
                resultBuilder.AppendFormat("Link: {0}<br/>", ShareLinkUrl);
                return resultBuilder.ToString();
            }
        }
        
        public string PlainShareMessage {
            get {
                var resultBuilder = new StringBuilder();
                // The plain form carries title, author and date but no link line.
                resultBuilder.AppendFormat("The following DorbeNor article is being shared with you via our {0} app..." + Environment.NewLine + Environment.NewLine, 
                    CurrentSettings.AppShortName);
                resultBuilder.AppendFormat("{0}" + Environment.NewLine + Environment.NewLine, this.Item.Title);
                resultBuilder.AppendFormat("Author: {0}" + Environment.NewLine, this.Item.AuthorName);
                resultBuilder.AppendFormat("Published: {0}", this.Item.PubDate.ToString("yyyy-MM-dd"));
                return resultBuilder.ToString();
            }
        }
        
        public string ShareLinkUrl {
            get {
                // For RestApiUrl R, AppShortCode "AB" and Item.Id 42 the result is R followed by
                // "doc/ab/42". No separator is inserted, so R must end with one.
                return $"{CurrentSettings.RestApiUrl}doc/{CurrentSettings.AppShortCode.ToLower()}/{this.Item.Id}";
            }
        }
        
        private void Error(Exception ex) {
            this.InvokeOnMainThread(()=> {
                // Only Markup is filled, so the view shows the message and stack trace. Breadcrumb
                // is not rebuilt and keeps its previous value.
                var couldNotDownloadDocument = new Document() { Markup = $"{ex.Message} --- trace:{ex.StackTrace}" };
                this.Item = couldNotDownloadDocument;
            });
        }
        
        private void BuildBreadcrumbTitle() {
            // "latest" gives fixed text and "topic" gives "Category > Topic". Every other source,
            // including a "search" that listed a topic, shows only the category name.
            if (From == "latest") {
                this.Breadcrumb = "Latest Documents";
                return;
            }
            if (From == "topic") {
                this.Breadcrumb = $"{Item.CategoryName} > {Item.TopicName}";
                return;
            }
            this.Breadcrumb = this.Item.CategoryName;
        }
        
        public ICommand SelectDocumentFromList {
            get {
                this._selectDocumentFromList = this._selectDocumentFromList ?? new MvxCommand<DocumentListViewItem>(this.DoSelectDocumentFromList);
                return this._selectDocumentFromList;
            }
        }
        
        private void DoSelectDocumentFromList(DocumentListViewItem document) {
            // The list and Breadcrumb source stay the same; only Item and Breadcrumb are refreshed
            // when the fetch succeeds.
            StartUpdate(document.Id);
        }
    }
}
