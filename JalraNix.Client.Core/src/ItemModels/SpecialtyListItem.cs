/*
 * Wraps a Specialty for lists and pickers; ToString gives the name. An entry named exactly "Any"
 * (case-sensitive) gets id -1 instead of its own id.
 */
using System;

using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.ItemModels
{
	public class SpecialtyListItem
	{
        public string Name { get; set; }
        public int Id { get; set; }

        public SpecialtyListItem(Specialty item)
		{
            Name = item.Name;
            Id = "Any".Equals(item.Name) ? -1 : item.Id;
		}

        public override string ToString()
        {
            return this.Name;
        }
	}
}
