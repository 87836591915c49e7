/*
 * Updates a record. It reads the id from the [Key] property, serializes the whole entity with
 * Json.NET, sends both as parameters and reads the reply as a bool.
 */
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.EntityHelpers;
using SellaDor.Infrastructure.Weblayer;
using SellaDor.Infrastructure.Weblayer.Interfaces;
using Newtonsoft.Json;
using System;

namespace SellaDor.Infrastructure.ApiSetMethods
{
    public class ApiUpdateMethod<TData> : ApiMethod, IApiUpdateMethod<TData> where TData: class
    {
      

        public ApiUpdateMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }


        public IShoperApiResponse<bool> Execute(TData data)
        {

            if (data == null)
            {
                throw new Exception("Missing key attribute in " + typeof(TData).FullName);
            }
            // Throws if TData has no single [Key] property. A key that is present but null is
            // rejected next, before any request is built.
            object id = EntityMetadataFactory.GetKeyGetter<TData>()(data);
            if (id == null)
            {
                throw new Exception("Null key value in " + typeof(TData).FullName);
            }

            IRequest request = _requestResolver(_resource, ResourceType.Update);
            var json = JsonConvert.SerializeObject(data);
            request.AddParam<object>("id", id);
            request.AddParam<string>("data", json);
            request.Prepare();
            this._CURRENT = request._CURRENT;
            // The serialized JSON is also handed to the reply reader, as in the insert method.
            return request.GetResponseValueType<bool>(json);
        }

      
    }
}
