/*
 * Fetches one record of the resource by numeric id and reads the reply as TData.
 */
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.Weblayer.Interfaces;
namespace SellaDor.Infrastructure.ApiSetMethods
{
    public class ApiGetMethod<TData> : ApiMethod, IApiGetMethod<TData> where TData : class
    {
        public ApiGetMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }

        public  IShoperApiResponse<TData> Execute(int id)
        {
            IRequest request = _requestResolver(_resource, ResourceType.Get);
           
            // The id is sent as its decimal string. The long overload below does the same, so an
            // id beyond int range, such as 3000000000, goes through Execute(long).
            request.AddParam<string>("id", id.ToString());
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponseJsonSerialized<TData>();
        }
        public  IShoperApiResponse<TData> Execute(long id)
        {
            IRequest request = _requestResolver(_resource, ResourceType.Get);
       
            request.AddParam<string>("id", id.ToString());
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponseJsonSerialized<TData>();
        }
    }
}
