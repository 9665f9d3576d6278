using System;

namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A document of the library; Markup, PrevItem and NextItem are filled by the client.
	/// </summary>
	public class Document
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public DateTime PubDate { get; set; }
		public int AuthorId { get; set; }
		public string AuthorName { get; set; }
		public string AuthorImage { get; set; }
		public int CategoryId { get; set; }
		public string CategoryName { get; set; }
		public int TopicId { get; set; }
		public string TopicName { get; set; }
		public int Order { get; set; }
		public bool ShowInLatest { get; set; }
		public string Markup { get; set; }
		public int PrevItem { get; set; }
		public int NextItem { get; set; }
	}
}
