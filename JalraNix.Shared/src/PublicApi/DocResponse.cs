/*
 * Response shape for one document, with its title, team, topic, category and specialist names,
 * date, markup, styling, error message and author image.
 */
using System;

namespace JalraNix.Shared.PublicApi
{
	public class DocResponse
	{
		public string Title { get; set; }

		public string TeamName { get; set; }

		public string TopicName { get; set; }

		public string CategoryName { get; set; }

		public string SpecialistName { get; set; }

		public DateTime PubDate { get; set; }

		public string Markup { get; set; }

		public string ErrorMessage { get; set; }

		public string AppShortCode { get; set; }

		public string AppDocCSS { get; set; }

		/// <summary>
		/// The author image is carried as a Base64 string rather than as raw bytes.
		/// </summary>
		public string AuthorImageBase64 { get; set; }
	}
}
