/*
 * List item for date-ordered documents. It copies the id, title and author fields, and formats the
 * publication date as month name, two-digit day and year.
 */
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class DatewiseListItem
	{
        public int Id { get; set; }
		public string Title { get; set; }
		public string Published { get; set; }
        public int AuthorId { get; set; }
        public string AuthorName { get; set; }
        /// <summary>
        /// The image file name is derived from the author id, so author 12 gives "12.jpg". The
        /// document's own AuthorImage value is not used.
        /// </summary>
        public string AuthorImage { get { return AuthorId + ".jpg"; } }

        public DatewiseListItem(Document item)
        {
            Id = item.Id;
            Title = item.Title;
            Published = item.PubDate.ToString("MMMM dd, yyyy");
            AuthorName = item.AuthorName;
            AuthorId = item.AuthorId;
        }
     }
}
