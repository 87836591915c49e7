/*
 * Declares the replies of bulk calls. The plain bulk response carries Success and StatusCode,
 * while the post variant carries only Success. Each generic form adds typed ResponseData.
 */
using System.Net;

namespace SellaDor.Infrastructure.Weblayer.Interfaces
{
	public interface IShoperBulkApiResponse
	{
		bool           Success          { get; }
		HttpStatusCode StatusCode       { get; }
	}
	public interface IShoperBulkApiResponse<out TData> : IShoperBulkApiResponse
	{
		TData          ResponseData     { get; }
	}
	public interface IShoperBulkPostApiResponse
	{
		bool           Success          { get; }
	}
	public interface IShoperBulkPostApiResponse<out TData> : IShoperBulkPostApiResponse
	{
		TData          ResponseData     { get; }
	}
}
