/*
 * Names a specialty and links it to a team through TeamId.
 */
namespace JalraNix.Shared.Models
{
	public class Specialty
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public int TeamId { get; set; }
	}
}
