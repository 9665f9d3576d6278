/*
 * Shows one category. Init loads the category fields and its topic list from DocumentManager. On
 * WinPhone and WinStore it also builds one TopicViewModel per topic, each of which loads its own
 * documents. Topic taps log an analytics event and navigate to TopicViewModel. Document taps go to
 * DocumentListViewModel on WinStore and to DocumentViewModel elsewhere.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Windows.Input;
    using JalraNix.Client.Core.Entities;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using JalraNix.Client.Core.ItemModels;
    using JalraNix.Client.Core.Managers;
    using JalraNix.Client.Core.Services;
    using JalraNix.Shared.Models;
    
    public class CategoryViewModel : MvxViewModel {
        private List<Topic> _topics;
        private List<TopicViewModel> _topicModels;
        private MvxCommand<Topic> _topicClicked;
        private MvxCommand<DocumentListItem> _documentClicked;

        /// <summary>
        /// Id, Name, Description and Abbreviation raise no change notification; Update sets them
        /// before any view binds.
        /// </summary>
        public int Id { get; set; }
        
        public string Name { get; set; }
        
        public string Description { get; set; }
        
        public string Abbreviation { get; set; }
        
        public List<Topic> Topics {
            get {
                return this._topics;
            }
            set {
                this._topics = value;
                this.RaisePropertyChanged(()=> this.Topics);
            }
        }
        
        public List<TopicViewModel> TopicModels {
            get {
                return _topicModels;
            }
            set {
                _topicModels = value;
                this.RaisePropertyChanged(()=> TopicModels);
            }
        }

        /// <summary>
        /// Update must run before InitTopicModels, because InitTopicModels iterates the Topics list
        /// that Update fills.
        /// </summary>
        public void Init(int categoryId) {
            var platform = Mvx.Resolve<IPlatformService>().Platform;
            this.Update(categoryId);
            if (platform == OS.WinPhone || platform == OS.WinStore) {
                this.InitTopicModels(Id);
            } 
        }

        /// <summary>
        /// An existing list is cleared in place, which raises no PropertyChanged for TopicModels;
        /// only the first call assigns through the setter. Topics must already be set, or the loop
        /// throws. Each TopicViewModel.Init reads its topic, category and documents synchronously.
        /// </summary>
        public void InitTopicModels(int categoryId) {
            if (TopicModels == null) {
                TopicModels = new List<TopicViewModel>();
            } else if (TopicModels.Count > 0) {
                TopicModels.Clear();
            }
            foreach (var topic in Topics) {
                var model = new TopicViewModel();
                model.Init(topic.Id);
                TopicModels.Add(model);
            }
        }

        private void Update(int categoryId) {
            var localCategory = DocumentManager.GetCategory(categoryId);
            Id = localCategory.Id;
            Name = localCategory.Name;
            Description = localCategory.Description;
            Abbreviation = localCategory.Abbreviation;
            Topics = DocumentManager.GetTopics(Id);
        }

        public ICommand TopicClicked {
            get {
                this._topicClicked = this._topicClicked ?? new MvxCommand<Topic>(this.NavigateToTopic);
                return this._topicClicked;
            }
        }

        private void NavigateToTopic(Topic topic) {
            // The analytics event has category "Topic", action "Navigate", the topic name as
            // label, and value 0.
            Mvx.Resolve<IAnalyticsService>().SendEvent("Topic", "Navigate", topic.Name, 0);
            // The anonymous property name topicId matches the parameter of TopicViewModel.Init,
            // which receives the value.
            this.ShowViewModel<TopicViewModel>(new {
                topicId = topic.Id
            });
        }
        
        public ICommand DocumentClicked {
            get {
                this._documentClicked = this._documentClicked ?? new MvxCommand<DocumentListItem>(this.NavigateToDocument);
                return this._documentClicked;
            }
        }

        private void NavigateToDocument(DocumentListItem item) {
            if (Mvx.Resolve<IPlatformService>().Platform == OS.WinStore) {
                // from = "topic" makes DocumentListViewModel list the documents of this document's
                // topic, with IsDateWise false.
                this.ShowViewModel<DocumentListViewModel>(new {
                    id = item.Id, from= "topic"
                });
            } else { 
                // isDateWise false makes DocumentViewModel show a "Category > Topic" breadcrumb,
                // and the omitted isFromCategory hides next and previous.
                this.ShowViewModel<DocumentViewModel>(new {
                    id = item.Id, isDateWise = false
                });
            }
        }
    }
}
