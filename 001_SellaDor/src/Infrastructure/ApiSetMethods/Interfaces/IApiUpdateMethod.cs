/*
 * Declares a call that updates data and returns a boolean response.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiUpdateMethod<TData>
	{
		IShoperApiResponse<bool> Execute(TData data);
	}
}
