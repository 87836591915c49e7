/*
 * Names the kinds of call a request resolver is asked to build.
 */
namespace SellaDor
{
	public enum ResourceType
	{
		Get,
		Insert,
		Update,
		Delete,
		List,
		BulkList
	}
}
