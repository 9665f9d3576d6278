/*
 * Minimal document row model: id, tab-stripped title and the publication date in the same
 * month-day-year format as the other document items.
 */
using System;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class DocumentListViewItem
	{
        public int Id { get; set; }
        public string Title { get; set; }
        public string Published { get; set; }

		public DocumentListViewItem(Document item)
		{
            Id = item.Id;
            Title = item.Title.Replace("\t", "");
            Published = item.PubDate.ToString("MMMM dd, yyyy");
		}
	}
}
