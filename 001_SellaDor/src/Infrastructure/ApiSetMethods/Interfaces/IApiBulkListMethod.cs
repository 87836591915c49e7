/*
 * Declares bulk-list calls that take a JSON string and return a bulk response, either untyped or
 * typed by collection.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;
using ShoperRestDataTypes;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiBulkListMethod
	{
		IShoperBulkApiResponse Execute(string json);
	}
	public interface IApiBulkListMethod<TCol>
		where TCol : class
	{
		IShoperBulkApiResponse<TCol> Execute(string json);
	}
}
