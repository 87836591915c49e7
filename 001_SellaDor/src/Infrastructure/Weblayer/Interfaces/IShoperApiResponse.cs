/*
 * Declares the reply of a single API call: success flag, HTTP status, description, error message,
 * request and raw bodies. The generic form adds typed ResponseData.
 */
using System.Net;

namespace SellaDor.Infrastructure.Weblayer.Interfaces
{
	public interface IShoperApiResponse
	{
		bool      Success          { get; }
		HttpStatusCode StatusCode  { get; }
		string         StatusDescription { get; }
		string         ErrorMessage      { get; }
		HttpWebRequest Request     { get; }
		string         RequestBody { get; }
		string         ResponseBody { get; }
	}
	public interface IShoperApiResponse<out TData> : IShoperApiResponse
	{
		TData ResponseData { get; }
	}
}
