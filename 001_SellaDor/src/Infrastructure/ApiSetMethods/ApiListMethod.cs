/*
 * Fetches a list from the resource. Optional paging, ordering and filter arguments become request
 * parameters before Prepare, and the reply is read as TCol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.Weblayer.Interfaces;
namespace SellaDor.Infrastructure.ApiSetMethods
{
    public class ApiListMethod<TCol> : ApiMethod, IApiListMethod<TCol> where TCol:class
    {
        public ApiListMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }

        public IShoperApiResponse<TCol> Execute(int limit = -1, string order = null, int page = -1, int offset = -1, string filters = null)
        {
            IRequest request = _requestResolver(_resource, ResourceType.List);
            AttachDefaultListParameters(request, limit, order, page, offset, filters);
            request.Prepare();
            this._CURRENT = request._CURRENT;
            return request.GetResponseJsonSerialized<TCol>();
        }

        /// <summary>
        /// Each AddParam call pairs a value with a predicate. Limit and page pass only when
        /// positive, offset when zero or more (so the default -1 fails and 0 passes), order when
        /// non-empty and filters when non-null.
        /// </summary>
        protected void AttachDefaultListParameters(IRequest req, int limit, string order, int page, int offset, string filters)
        {
            // Percent-escapes characters before the filter goes into the query. Whitespace-only
            // filters skip the escaping but are still non-null.
            if (!string.IsNullOrWhiteSpace(filters))
            {
                if (filters.Contains('%'))
                {
                    // '%' must be replaced first. For "a&b%" this gives "a&b%25" and then
                    // "a%26b%25"; replacing '&' first would turn its %26 into %2526.
                    filters = filters.Replace("%", "%25");
                }
                if (filters.Contains('&'))
                {
                    filters = filters.Replace("&", "%26");
                }
                if (filters.Contains('#'))
                {
                    filters = filters.Replace("#", "%23");
                }
                if (filters.Contains('+'))
                {
                    filters = filters.Replace("+", "%2B");
                }
                if (filters.Contains('{'))
                {
                    filters = filters.Replace("{", "%7B");
                }
                if (filters.Contains('}'))
                {
                    filters = filters.Replace("}", "%7D");
                }
            }
            req.AddParam<int>("limit", limit, n => n > 0);
            req.AddParam<string>("order", order, n => !String.IsNullOrEmpty(n));
            req.AddParam<int>("page", page, n => n > 0);
            req.AddParam<int>("offset", offset, n => n >= 0);
            req.AddParam<string>("filters", filters, n => n != null);
        }
    }
}
