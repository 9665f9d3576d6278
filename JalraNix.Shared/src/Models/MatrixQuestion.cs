/*
 * Holds a matrix question's id, its text and its list of results.
 */
using System.Collections.Generic;

namespace JalraNix.Shared.Models
{
	public class MatrixQuestion
	{
		public int Id { get; set; }
		public string Text { get; set; }
		public List<MatrixResult> Results { get; set; }
	}
}
