/*
 * Declares a call that inserts data and returns an integer response.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiInsertMethod<TData>
	{
		IShoperApiResponse<int> Execute(TData data);
	}
}
