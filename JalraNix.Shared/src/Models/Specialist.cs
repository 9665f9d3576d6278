using System.Collections.Generic;

namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A specialist of the directory; Specialties holds specialty ids.
	/// </summary>
	public class Specialist
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Title { get; set; }
		public string Phone { get; set; }
		public string Email { get; set; }
		public string Office { get; set; }
		public int CountryId { get; set; }
		public List<int> Specialties { get; set; }
		public bool ShowInDirectory { get; set; }
	}
}
