/*
 * Lists deleted files and directories, updated directories, and updated files as string pairs,
 * plus a flag for when everything is up to date.
 */
using System.Collections.Generic;

namespace JalraNix.Shared
{
	public class UpdatePackage
	{
		public IEnumerable<string> DeletedFiles { get; set; }

		public IEnumerable<string> DeletedDirs { get; set; }

		public IEnumerable<string> UpdatedDirs { get; set; }

		public IDictionary<string, string> UpdatedFiles { get; set; }

		public bool IsUpToDate { get; set; }
	}
}
