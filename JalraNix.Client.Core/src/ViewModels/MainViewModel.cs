using JalraNix.Client.Core.Managers;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using JalraNix.Shared.Models;
using JalraNix.Client.Core.ItemModels;

namespace JalraNix.Client.Core.ViewModels
{
    public class MainViewModel
        : MvxViewModel
    {
		private string _hello;
		public string Hello 
		{ 
			get { return _hello; } 
			set { _hello = value; RaisePropertyChanged (() => Hello); } 
		}

		private List<DocumentListItem> _latestDocuments;
		public List<DocumentListItem> LatestDocuments
		{
			get {
				return _latestDocuments;
			}
			set {
				_latestDocuments = value;
				RaisePropertyChanged (() => LatestDocuments);
			}
		}

		private MvxCommand<DocumentListItem> _documentClicked;

		/// <summary>
		/// Loads the latest documents at construction, before any view binds.
		/// </summary>
		public MainViewModel ()
		{
			Update ();
		}

		private void Update ()
		{
			var data = DocumentManager.GetLatestDocuments();

			LatestDocuments = new List<DocumentListItem> (data.Select(a => new DocumentListItem(a)));
		}

		public ICommand DocumentClicked {
			get {
				_documentClicked = _documentClicked ?? new MvxCommand<DocumentListItem>(NavigateToDocument);
				return _documentClicked;
			}
		}

		/// <summary>
		/// Passes only id. LatestDocumentsViewModel also passes restore and isReadOnly and
		/// routes Windows Store to a list, so a tap here opens the document view on every platform.
		/// </summary>
		private void NavigateToDocument(DocumentListItem document)
		{
			ShowViewModel<DocumentViewModel> (new {
				id = document.Id
			});
		}
    }
}
