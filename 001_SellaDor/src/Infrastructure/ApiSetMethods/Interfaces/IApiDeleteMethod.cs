/*
 * Declares delete calls, by integer id or with no argument, that return a bulk response.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiDeleteMethod
	{
		IShoperBulkApiResponse Execute(int id);
	}
	public interface IApiDeleteMethodParamless
	{
		IShoperBulkApiResponse Execute();
	}
}
