/*
 * Copies a Specialist into a list item. ToList makes a separate list of its specialty ids, so
 * changes to the item's list do not reach the source. Image derives a file name from the id, so id
 * 7 gives "7.jpg".
 */
using System.Collections.Generic;
using System.Linq;

using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class SpecialistListItem
	{
		public int Id { get; set; }
		public string Name { get; set; }
        public string Title { get; set; }
		public string Phone { get; set; }
        public string Email { get; set; }
        public string Office { get; set; }
        public List<int> Specialties { get; set; }
        public int CountryId { get; set; }
        public string Image
        {
            get { return Id + ".jpg"; }
        }

        public SpecialistListItem(Specialist item)
		{
            Name = item.Name;
            Title = item.Title;
            Phone = item.Phone;
            Email = item.Email;
            Office = item.Office;
            Id = item.Id;
            CountryId = item.CountryId;
            Specialties = item.Specialties.ToList();
		}
	}
}
