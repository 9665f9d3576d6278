namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A topic inside a category.
	/// </summary>
	public class Topic
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public int CategoryId { get; set; }
		public int Order { get; set; }
	}
}
