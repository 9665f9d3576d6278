namespace JalraNix.Shared.Models
{
	/// <summary>
	/// One country's answer to one matrix question.
	/// </summary>
	public class MatrixResult
	{
		public int CountryId { get; set; }
		public int QuestionId { get; set; }
		public string SectionName { get; set; }
		public bool Answer { get; set; }
		public string AnswerText { get; set; }
	}
}
