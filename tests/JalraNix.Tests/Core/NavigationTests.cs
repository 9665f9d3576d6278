/*
 * Drives navigation through the view models. A test loads a screen's view model and executes one
 * of its commands; the CoreApp fixture records the resulting request, and Open loads the view
 * model for it. Documents fill in asynchronously, so OpenDocument and the list test wait for Item
 * with Eventually before asserting. The last two tests cover the other platforms' main screens,
 * two value converters and the notification names.
 */
using System;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.Converters;
using JalraNix.Client.Core.Utility;
using JalraNix.Client.Core.ViewModels;
using Xunit;

namespace JalraNix.Tests.Core
{
	[Collection("Core")]
	public class NavigationTests
	{
		private readonly CoreApp _app;

		public NavigationTests(CoreApp app)
		{
			_app = app;
		}

		private T Load<T>(object parameters = null) where T : class, IMvxViewModel
		{
			// The anonymous object's properties become the request's parameters, such as
			// categoryId or id and from.
			return (T)_app.Load(new MvxViewModelRequest(typeof(T), MvxBundle.FromObject(parameters)));
		}

		private DocumentViewModel OpenDocument()
		{
			var document = _app.Open<DocumentViewModel>();
			// Item is set after loading finishes, not when the view model is constructed.
			CoreApp.Eventually(() => document.Item != null);
			return document;
		}

		[Fact]
		public void DateWiseList_OpensTheTappedDocument()
		{
			var datewise = Load<DatewiseViewModel>(new { categoryId = 1 });
			Assert.Equal(new[] { 101, 102, 103 }, datewise.Documents.Select(d => d.Id));

			datewise.DocumentClicked.Execute(datewise.Documents[1]);

			// Documents[1] of the list 101, 102, 103 is document 102.
			Assert.Equal(102, OpenDocument().Item.Id);
		}

		[Fact]
		public void TopicDocument_OpensWithPreviousAndNext()
		{
			var category = Load<CategoryViewModel>(new { categoryId = 2 });
			category.TopicClicked.Execute(category.Topics.First());
			var topic = _app.Open<TopicViewModel>();
			topic.DocumentClicked.Execute(topic.Documents.First());

			var document = OpenDocument();
			Assert.True(document.ShowNextPrevious);
			Assert.Equal("Travel Health > Vaccinations", document.Breadcrumb.Trim());
			Assert.Contains("style.css", document.Item.Markup);

			// The next id is read before the command runs, because executing it replaces Item.
			var next = document.Item.NextItem;
			document.NextDocumentClicked.Execute(null);
			CoreApp.Eventually(() => document.Item.Id == next);
		}

		[Fact]
		public void LatestDocument_OpensIt()
		{
			var main = Load<MainViewModel>();
			main.DocumentClicked.Execute(main.LatestDocuments.First());

			Assert.Equal(main.LatestDocuments.First().Id, OpenDocument().Item.Id);
		}

		[Theory]
		[InlineData("latest", 101)]
		[InlineData("search", 211)]
		[InlineData("category", 1)]
		[InlineData("topic", 201)]
		public void DocumentList_FromEachSource(string from, int id)
		{
			var list = Load<DocumentListViewModel>(new { id = id, from = from });

			Assert.NotEmpty(list.Documents);
			CoreApp.Eventually(() => list.Item != null);
			// For "category", the id 1 names a category, so the opened item is the list's first
			// document. For the other sources the id names the document itself.
			Assert.Equal(from == "category" ? list.Documents[0].Id : id, list.Item.Id);
		}

		[Fact]
		public void OtherPlatformsMainScreens_BuildTheirSections()
		{
			var panorama = Load<PanoramaViewModel>();
			var tabs = Load<TabsViewModel>();

			Assert.True(panorama.ShowTools);
			Assert.True(tabs.ShowTools);
			Assert.NotEmpty(panorama.Latest.LatestDocuments);
			Assert.Equal(3, tabs.Library.Categories.Count);
			Assert.NotNull(tabs.Update);
			Assert.NotEmpty(Load<MatrixSelectViewModel>().Tools.Countries);
		}

		[Fact]
		public void Converters_AndNotificationNames()
		{
			// 1 December 2026 gives a two-digit day: "December 01, 2026".
			Assert.Equal("December 01, 2026", new CommonDateFormatValueConverter().Convert(new DateTime(2026, 12, 1), typeof(string), null, null));
			Assert.Equal("Hello. World", new StringToSentenceCaseValueConverter().Convert("HELLO. WORLD", typeof(string), null, null));
			// The app code "jnx" appears upper-cased in the channel name.
			Assert.Equal("JalraNix-JNX-Droid", Notifications.ChannelName("jnx"));
			// This assertion expects the same tag whatever argument is passed.
			Assert.Equal("JALRANIX_JNX", Notifications.AppTag("ignored"));
		}
	}
}
