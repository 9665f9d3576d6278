/*
 * Pairs an integer Team with a long Svn value, and nothing more.
 */
namespace JalraNix.Shared.Models
{
	public class Revision
	{
		public int Team { get; set; }
		public long Svn { get; set; }
	}
}
