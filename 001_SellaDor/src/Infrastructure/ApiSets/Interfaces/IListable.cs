/*
 * Declares a list call whose limit, order, page, offset and filters are all required here.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IListable<out TCol>
		where TCol : class
	{	
		IShoperApiResponse<TCol> GetList(int limit, string order, int page, int offset, string filters);
	}
}
