/*
 * Declares fetching one item by long id, with typed response data.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IGettableLong<out TData>
		where TData : class
	{
		IShoperApiResponse<TData> Get(long id);
	}
}
