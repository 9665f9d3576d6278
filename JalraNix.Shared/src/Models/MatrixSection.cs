using System.Collections.Generic;

namespace JalraNix.Shared.Models
{
	/// <summary>
	/// A named group of matrix questions.
	/// </summary>
	public class MatrixSection
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public List<MatrixQuestion> Questions { get; set; }
	}
}
