/*
 * Describes one API request that takes an access token, query parameters (optionally behind a
 * condition) and a body, and returns a typed response. The serialized readers need a reference
 * type. GetResponseValueType needs a struct such as int or bool. The plain GetResponse gives an
 * untyped bulk response, and _CURRENT exposes the HttpWebRequest.
 */
using System.Net;

namespace SellaDor.Infrastructure.Weblayer.Interfaces
{
	public interface IRequest
	{
		IShoperApiResponse<TReturnData>       GetResponseJsonSerialized<TReturnData>(string body = "") where TReturnData : class;
		IShoperBulkApiResponse<TReturnData>   GetBulkResponseJsonSerialized<TReturnData>() where TReturnData : class;
		IShoperBulkPostApiResponse<TReturnData> GetBulkPostResponseJsonSerialized<TReturnData>() where TReturnData : class;
		IShoperApiResponse<TReturnData>       GetResponseValueType<TReturnData>(string body) where TReturnData : struct;
		IShoperBulkApiResponse                GetResponse(string body = "");
		void AssignAccessToken(IToken token);
		void Prepare();
		void AddParam<T>(string key, T value, System.Func<T,bool> condition);
		void AddParam<T>(string key, T value);
		void AddBody(string data);

        HttpWebRequest _CURRENT { get; }
	}
}
