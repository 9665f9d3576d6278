/*
 * Shows one topic. Init loads the topic, its category and its documents from DocumentManager and
 * wraps each document as a DocumentListItem. Tapping one opens DocumentViewModel with a topic
 * breadcrumb and next and previous buttons. CategoryViewModel also builds these objects directly
 * and calls Init itself, without navigation.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using JalraNix.Client.Core.Entities;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using JalraNix.Client.Core.ItemModels;
    using JalraNix.Client.Core.Managers;
    using JalraNix.Client.Core.Services;
    
    public class TopicViewModel : MvxViewModel {
        private List<DocumentListItem> _documents;
        private MvxCommand<DocumentListItem> _documentClicked;

        /// <summary>
        /// Only Documents raises change notification. Id, Name, CategoryName, Order and CategoryId
        /// are plain and are set by Update before binding.
        /// </summary>
        public int Id { get; set; }
        
        public string Name { get; set; }
        
        public string CategoryName { get; set; }
        
        public int Order { get; set; }
        
        public int CategoryId { get; set; }
        
        public string Breadcrumb {
            get {
                // This is computed on each read, for example "News > Sport", and raises no
                // notification when Name or CategoryName change.
                return $"{CategoryName} > {Name}";
            }
        }
        
        public List<DocumentListItem> Documents {
            get {
                return this._documents;
            }
            set {
                this._documents = value;
                this.RaisePropertyChanged(()=> this.Documents);
            }
        }

        public void Init(int topicId) {
            Update(topicId);
        }
        
        private void Update(int topicId) {
            var localTopic = DocumentManager.GetTopic(topicId);
            var category = DocumentManager.GetCategory(localTopic.CategoryId);
            var localDocuments = DocumentManager.GetDocuments(topicId);
            // Documents is assigned before the other fields, so its PropertyChanged fires while
            // Id, Name and the rest still hold their previous values.
            this.Documents = new List<DocumentListItem>(localDocuments.Select(d=> { return new DocumentListItem(d); }));
            Id = localTopic.Id;
            Name = localTopic.Name;
            CategoryName = category.Name;
            Order = localTopic.Order;
            CategoryId = localTopic.CategoryId;
        }

        public ICommand DocumentClicked {
            get {
                this._documentClicked = this._documentClicked ?? new MvxCommand<DocumentListItem>(this.NavigateToDocument);
                return this._documentClicked;
            }
        }

        private void NavigateToDocument(DocumentListItem document) {
            // isDateWise false gives a "Category > Topic" breadcrumb, and isFromCategory true
            // shows the next and previous buttons.
            this.ShowViewModel<DocumentViewModel>(new {
                    id = document.Id, isDateWise = false, isFromCategory = true
                });
        }
    }
}
