/*
 * Creates a record: serializes the entity with Json.NET, sends it as the "data" parameter and
 * reads the reply as an int.
 */
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.EntityHelpers;
using SellaDor.Infrastructure.Weblayer;
using SellaDor.Infrastructure.Weblayer.Interfaces;
using Newtonsoft.Json;

namespace SellaDor.Infrastructure.ApiSetMethods
{
    public class ApiInsertMethod<TData>: ApiMethod, IApiInsertMethod< TData> 
    {
      

        public ApiInsertMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }

        public IShoperApiResponse<int> Execute(TData data)
        {
            IRequest request = _requestResolver(_resource, ResourceType.Insert);
            // Unlike update and delete, there is no null check here, so a null entity serializes
            // to the JSON text null and is sent as is.
            var json = JsonConvert.SerializeObject(data);
            request.AddParam<string>("data", json);
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponseValueType<int>(json);
        }
        

    }
}
