/*
 * Plain model that pairs a region's integer id with its name.
 */
namespace JalraNix.Shared.Models
{
	public class Region
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
