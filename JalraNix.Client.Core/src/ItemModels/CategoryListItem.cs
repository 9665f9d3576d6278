/*
 * Flattens a shared Category into a list item by copying its fields, including Name into the
 * inherited base property. ToString returns that name, so controls that render items by ToString
 * show the category name.
 */
using System;

using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
    public class CategoryListItem : BaseListItem
    {
        public int Id { get; set; }
        public string Abbreviation { get; set; }
        public string Description { get; set; }
        public int Order { get; set; }
        public string Type { get; set; }

        public CategoryListItem(Category item)
            : base()
        {
			Id = item.Id;
			Abbreviation = item.Abbreviation;
			Description = item.Description;
			Order = item.Order;
			Type= item.Type;
			Name= item.Name;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
