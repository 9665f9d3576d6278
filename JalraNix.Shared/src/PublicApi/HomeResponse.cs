/*
 * Response shape that carries a title, a description and an app short code.
 */
namespace JalraNix.Shared.PublicApi
{
	public class HomeResponse
	{
		public string Title { get; set; }

		public string Description { get; set; }

		public string AppShortCode { get; set; }

	}
}
