namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A library category; Type "DateWise" lists its documents by date instead of by topic.
	/// </summary>
	public class Category
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Abbreviation { get; set; }
		public string Description { get; set; }
		public int Order { get; set; }
		public string Type { get; set; }
	}
}
