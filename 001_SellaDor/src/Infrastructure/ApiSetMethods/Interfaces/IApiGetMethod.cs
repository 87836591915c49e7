/*
 * Declares fetch calls that return typed response data, either by integer id or with no argument.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiGetMethodParamless<TData>
		where TData : class
	{
		IShoperApiResponse<TData> Execute();
	}
	public interface IApiGetMethod<TData>
		where TData : class
	{
		IShoperApiResponse<TData> Execute(int id);
	}
}
