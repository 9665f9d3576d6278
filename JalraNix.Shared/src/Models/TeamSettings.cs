/*
 * Per-team app settings: name, short code, about text, document CSS, minimum app version,
 * description, and a matrix toggle with its menu title.
 */
namespace JalraNix.Shared.Models
{
	public class TeamSettings
	{
		public string Name { get; set; }
		public string AppShortCode { get; set; }
		public string AppAboutText { get; set; }
		public string AppDocCSS { get; set; }
		public string AppMinVersion { get; set; }
		public string Description { get; set; }
		public bool IsMatrixEnabled { get; set; }
		public string MatrixMenuTitle { get; set; }
	}
}
