namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A country; UseInMatrix marks the countries offered in the matrix.
	/// </summary>
	public class Country
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public bool UseInMatrix { get; set; }
	}
}
