/*
 * Display model for a document in lists. The constructor copies ids and author data from the
 * shared Document, strips tabs from the title, formats the publication date and reuses the cleaned
 * title as the base Name. Two read-only properties combine those fields into display lines for the
 * row.
 */
using System;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class DocumentListItem : BaseListItem
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public string Published { get; set; }
        public string TopicName { get; set; }
        public string CategoryName { get; set; }

        public int AuthorId { get; set; }
        public string AuthorName { get; set; }
        public string AuthorImage { get; set; }

        public string AuthoredByOn
        {
            get
            {
                // Author "A. Smith" with Published "March 05, 2014" gives "A. Smith March 05,
                // 2014".
                return string.Format("{0} {1}", AuthorName, Published);
            }
        }
        public string Subtitle
        {
            get
            {
                // Drops the DATEWISE topic placeholder. "Reports > DATEWISE" becomes "Reports "
                // with its trailing space kept, while other topics give, for example, "Reports >
                // Budget".
                return string.Format("{0} > {1}", CategoryName, TopicName).Replace("> DATEWISE", "");
            }
        }

        public DocumentListItem(Document item) : base()
		{
			Id = item.Id;
            // Replace on a null title throws, so every Document passed in needs a title.
            Title = item.Title.Replace("\t", "");
            Published = item.PubDate.ToString("MMMM dd, yyyy");

            AuthorName = item.AuthorName;
            AuthorImage = item.AuthorImage;
            AuthorId = item.AuthorId;
            CategoryName = item.CategoryName;
            TopicName = item.TopicName;
            
            Name = Title;
		}
	}
}
