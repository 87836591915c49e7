/*
 * Read-only collection that exposes get-by-id and list for one resource. It delegates to one
 * ApiGetMethod and one ApiListMethod, both built once in the constructor with the same resource
 * and resolver. Because both are reused, their _CURRENT properties hold the latest call made
 * through this collection.
 */
using SellaDor.Infrastructure.ApiSetMethods;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.ApiSets.Interfaces;

namespace SellaDor.Infrastructure.ApiSets
{
    /// <summary>
    /// readonly rest collection supporting get, and list
    /// </summary>
    /// <typeparam name="TGetData">get output type</typeparam>
    /// <typeparam name="TListType">list output type</typeparam>
    public class ApiReadOnlyCollection<TGetData, TListType> : IReadOnlyApiSet<TGetData, TListType>, IGettable<TGetData>, IListable<TListType>, IApiResource, IGettableLong<TGetData>
        where TGetData : class
        where TListType : class
    {
        protected RequestResolverDelegate _requestResolver;
        public string Resource { get; private set; }
        private ApiListMethod<TListType> _apiListMethod;
        private ApiGetMethod<TGetData> _apiGetMethod;
       
        public ApiReadOnlyCollection(string resource, RequestResolverDelegate requestResolver)
        {
            _requestResolver = requestResolver;
            this.Resource = resource;
            _apiListMethod = new ApiListMethod<TListType>(resource, requestResolver);
            _apiGetMethod = new ApiGetMethod<TGetData>(resource, requestResolver);
        }

        /// <summary>
        /// Only this int overload is virtual, so overriding it leaves Get(long) going straight to
        /// the get method.
        /// </summary>
        public virtual Weblayer.Interfaces.IShoperApiResponse<TGetData> Get(int id)
        {
            return _apiGetMethod.Execute(id);
        }

        /// <summary>
        /// Arguments pass through unchanged, and the defaults of -1 and null leave the matching
        /// parameter out.
        /// </summary>
        public Weblayer.Interfaces.IShoperApiResponse<TListType> GetList(int limit = -1, string order = null, int page = -1, int offset = -1, string filters = null)
        {
            return _apiListMethod.Execute(limit, order, page, offset, filters);
        }

        public Weblayer.Interfaces.IShoperApiResponse<TGetData> Get(long id)
        {
            return _apiGetMethod.Execute(id);
        }
    }

    /// <summary>
    /// Single-type form for resources whose list reply is an ApiCollection of the same type that
    /// Get returns.
    /// </summary>
    public class ApiReadOnlyCollection<TData> : ApiReadOnlyCollection<TData, Weblayer.Containers.ApiCollection<TData>> where TData : class
    {
        public ApiReadOnlyCollection(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }
    }
}
