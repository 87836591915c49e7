/*
 * Deletes one record of the resource by id, taken either directly as an int or from an entity's
 * [Key] property. Both paths add an "id" parameter, call Prepare, record the request in _CURRENT
 * and return the reply as a non-generic bulk response.
 */
using System;
using System.Reflection;
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.EntityHelpers;
using SellaDor.Infrastructure.Weblayer.Interfaces;


namespace SellaDor.Infrastructure.ApiSetMethods
{
    public class ApiDeleteMethod : ApiMethod, IApiDeleteMethod
    {
        public ApiDeleteMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }

        public IShoperBulkApiResponse Execute(int id)
        {
            IRequest request = _requestResolver(_resource, ResourceType.Delete);
           
            request.AddParam<int>("id", id);
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponse();
        }
        public IShoperBulkApiResponse Execute<TData>(TData data) where TData : class
        {
            if (data == null)
            {
                throw new Exception("Missing key attribute in " + typeof(TData).FullName);
            }
            // The key getter is compiled once per type and cached. Fetching it throws if TData has
            // no [Key] property, and a null key value is rejected just below.
            object id = EntityMetadataFactory.GetKeyGetter<TData>()(data);
            if (id == null)
            {
                throw new Exception("Null key value in " + typeof(TData).FullName);
            }

            IRequest request = _requestResolver(_resource, ResourceType.Delete);
   
            request.AddParam<object>("id", id);
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponse();
        }
    }
}
