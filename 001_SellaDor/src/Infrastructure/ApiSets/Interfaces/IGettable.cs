/*
 * Declares fetching one item by integer id, with typed response data.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IGettable<out TData>
		where TData : class
	{
		IShoperApiResponse<TData> Get(int id);
	}
}
