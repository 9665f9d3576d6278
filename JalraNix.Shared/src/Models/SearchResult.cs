/*
 * Flat search-hit model: string id, title, date and names, plus an integer order, a float score
 * and highlight text.
 */
using JalraNix.Shared.Models;

namespace JalraNix.Shared.Models
{
	public class SearchResult 
	{
		public string Id { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// PubDate is kept as a string here, unlike the DateTime in DocResponse.
		/// </summary>
		public string PubDate { get; set; }
		public string AuthorId { get; set; }
		public string AuthorName { get; set; }
		public string TopicName { get; set; }
		public string CategoryName { get; set; }
		public int Order { get; set; }
		public float Score { get; set; }
		public string HighlightText { get; set; }
	}
}
