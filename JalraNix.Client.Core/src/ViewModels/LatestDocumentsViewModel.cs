/*
 * Loads the latest documents once at construction into bindable DocumentListItem wrappers and,
 * when one is tapped, opens it in a way that depends on the platform.
 */
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.Managers;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ViewModels
{
	public class LatestDocumentsViewModel
		: MvxViewModel
	{
		private List<DocumentListItem> _latestDocuments;
		private MvxCommand<DocumentListItem> _documentClicked;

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

		public LatestDocumentsViewModel ()
		{
			Update ();
		}

		private void Update ()
		{
			var data = DocumentManager.GetLatestDocuments();

			LatestDocuments = new List<DocumentListItem> (data.Select(a => new DocumentListItem(a)));
		}

		/// <summary>
		/// The command is built on first read and reused after that.
		/// </summary>
		public ICommand DocumentClicked {
			get {
				_documentClicked = _documentClicked ?? new MvxCommand<DocumentListItem>(NavigateToDocument);
				return _documentClicked;
			}
		}

		private void NavigateToDocument(DocumentListItem document)
		{
		// Windows Store shows the document list with from set to "latest" instead of a single
		// document. Other platforms open the document view directly, passing restore true and
		// isReadOnly false along with the id.
		if (Mvx.Resolve<IPlatformService> ().Platform == OS.WinStore)
			{
				ShowViewModel<DocumentListViewModel>(new
					{
						id = document.Id,
						from = "latest"
					});
			}
			else
				ShowViewModel<DocumentViewModel> (new {
					id = document.Id,
					restore = true,
					isReadOnly = false
				});
		}
	}
}
