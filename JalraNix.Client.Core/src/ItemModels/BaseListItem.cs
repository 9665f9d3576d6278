/*
 * Base for list item models, supplying a shared display Name.
 */
namespace JalraNix.Client.Core.ItemModels
{
	public class BaseListItem
	{
		public string Name { get; set; }

		public BaseListItem ()
		{
		}
	}
}
