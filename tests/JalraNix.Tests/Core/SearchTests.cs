/*
 * Tests the search screen against the shared Core app. A term handed over from the panorama is
 * searched, and its results open a document and a document list. A two-letter term never starts a
 * search, and a stopped content server yields the unavailable message. Tests that stop the server
 * restore CoreApp.Content in finally, so later tests in the collection see the bundled content
 * again.
 */
using System.Linq;
using System.Threading;
using JalraNix.Client.Core.ViewModels;
using Xunit;

namespace JalraNix.Tests.Core
{
	/// <summary>
	/// The "Core" collection gives every class in it the same CoreApp instance and runs those
	/// classes one after another, so state a test changes there stays changed for the next test.
	/// </summary>
	[Collection("Core")]
	public class SearchTests
	{
		private readonly CoreApp _app;

		public SearchTests(CoreApp app)
		{
			_app = app;
		}

		[Fact]
		public void TermFromThePanorama_IsSearchedAndAResultOpensItsDocument()
		{
			var panorama = (PanoramaViewModel)_app.Load(Cirrious.MvvmCross.ViewModels.MvxViewModelRequest.GetDefaultRequest(typeof(PanoramaViewModel)));
			// The term goes through the panorama's passthrough command instead of onto a new
			// SearchViewModel, so the hand-over between the two screens is covered too.
			panorama.SearchPassthrough.Execute("water");
			var search = _app.Open<SearchViewModel>();

			// Results arrive asynchronously, so the asserts wait on Eventually instead of reading
			// Results at once.
			CoreApp.Eventually(() => search.HasResults);
			Assert.Equal(new[] { 211, 101, 103 }, search.Results.Select(r => r.Id));
			Assert.Contains("<b>", search.Results.First().HighlightText);

			// The last result is 103 in the order asserted above, which is why the opened document
			// must be 103.
			search.DocumentClicked.Execute(search.Results.Last());
			var document = _app.Open<DocumentViewModel>();
			CoreApp.Eventually(() => document.Item != null);
			Assert.Equal(103, document.Item.Id);

			search.NavigateToDocumentList.Execute(search.Results.First());
			var list = _app.Open<DocumentListViewModel>();
			// From records the screen that opened the list; "search" here ties the list to this
			// navigation.
			Assert.Equal("search", list.From);
			Assert.Contains(list.Documents, d => d.Id == 211);
		}

		[Fact]
		public void ShortTerm_DoesNotSearch()
		{
			var search = new SearchViewModel(new JalraNix.Client.Core.Services.DocumentSearchProviderService());
			search.SearchTerm = "wa";
			// The pause gives any delayed search time to start, so the asserts after it prove that
			// nothing ran.
			Thread.Sleep(1500);
			Assert.False(search.IsValidTerm);
			Assert.False(search.IsSearching);
			Assert.Null(search.Results);
		}

		[Fact]
		public void UnreachableServer_ShowsTheMessage()
		{
			// Serve(null) leaves the port with no content server, so the search request fails.
			_app.Serve(null);
			try
			{
				var search = new SearchViewModel(new JalraNix.Client.Core.Services.DocumentSearchProviderService());
				search.SearchTerm = "water";
				CoreApp.Eventually(() => search.IsError);
				Assert.StartsWith("The search service is currently unavailable.", search.ErrorMessage);
				Assert.False(search.IsSearching);
			}
			finally
			{
				_app.Serve(CoreApp.Content);
			}
		}
	}
}
