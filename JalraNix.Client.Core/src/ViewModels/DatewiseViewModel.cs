/*
 * Shows the documents of one category by date. Init loads the category's name and description and
 * its date-wise documents from DocumentManager, wrapping each document in a DatewiseListItem.
 * DocumentClicked opens the chosen document.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Client.Core.Managers;

namespace JalraNix.Client.Core.ViewModels
{
    public class DatewiseViewModel : MvxViewModel
    {
        public int CategoryId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        private List<DatewiseListItem> _documents;
        public List<DatewiseListItem> Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public void Init(int categoryId)
        {
            Update(categoryId);
        }

        private void Update(int categoryId)
        {
            JalraNix.Shared.Models.Category category = DocumentManager.GetCategory(categoryId);

            // CategoryId, Name and Description raise no change notification, so they are set
            // before Documents, whose setter does.
            CategoryId = categoryId;
            Name = category.Name;
            Description = category.Description;

            var documents = DocumentManager.GetDateWiseDocuments(categoryId);
            Documents = new List<DatewiseListItem>(documents.Select(d => new DatewiseListItem(d)));
        }

        MvxCommand<DatewiseListItem> _documentClicked;
        public System.Windows.Input.ICommand DocumentClicked
        {
            get
            {
                // The command is created on first access and reused afterwards.
                _documentClicked = _documentClicked ?? new MvxCommand<DatewiseListItem>(NavigateToDocument);
                return _documentClicked;
            }
        }

        private void NavigateToDocument(DatewiseListItem item)
        {
            // Passes the item's Id as navigation parameters, together with needRefresh set to
            // true.
            ShowViewModel<DocumentViewModel>(new { id = item.Id, needRefresh = true });
        }
    }
}
