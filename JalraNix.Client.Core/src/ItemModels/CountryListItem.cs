/*
 * Copies a Country's id and name into a list item. ToString yields the name, which is its own
 * property rather than BaseListItem's.
 */
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class CountryListItem
	{
        public int CountryId { get; set;}
        public string Name { get; set; }        

        public CountryListItem(Country item)
		{
            CountryId = item.Id;
            Name = item.Name;
		}

        public override string ToString()
        {
            return this.Name;
        }
	}
}
