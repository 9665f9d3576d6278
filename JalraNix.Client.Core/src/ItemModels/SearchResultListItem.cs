/*
 * Adds search-hit data to the document list item: the highlight snippet with "..." appended, the
 * result order and the score. The single-argument constructor leaves these at null and zero.
 */
using JalraNix.Shared.Models;
namespace JalraNix.Client.Core.ItemModels
{
    public class SearchResultListItem : DocumentListItem
    {
        public string HighlightText { get; set; }
        public int Order { get; set; }
        public float Rank { get; set; }

        public SearchResultListItem(Document doc, SearchResult result)
            : base(doc)
        {
            HighlightText = result.HighlightText + "...";
            Order = result.Order;
            Rank = result.Score;
        }
        public SearchResultListItem(Document item) : base(item)
        {
        }
    }
}
