/*
 * Sends caller-supplied JSON to the bulk endpoint and reads back typed bulk results, with one
 * public method per entity kind. Every method follows the same steps. It asks the resolver
 * delegate for a request for this resource with ResourceType.BulkList, then calls Prepare. It
 * attaches the raw JSON as the body through AddRequestBody, copies the request's _CURRENT onto
 * this object, and deserializes the reply. ExecuteAddProducts is the only method that reads the
 * reply through the bulk-post path; the others use GetBulkResponseJsonSerialized with their own
 * item type. The JSON is sent exactly as given, and nothing here builds or checks it.
 */
using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods.Interfaces;
using SellaDor.Infrastructure.Weblayer.Interfaces;
using ShoperRestDataTypes;

namespace SellaDor.Infrastructure.ApiSetMethods
{
    /// <summary>
    /// Gets the resource name and resolver from ApiMethod. Each call builds a fresh request, so
    /// only the last-call properties carry over between calls.
    /// </summary>
    public class ApiBulkListMethod : ApiMethod
    {
        public ApiBulkListMethod(string resource, RequestResolverDelegate requestResolver) : base(resource, requestResolver)
        {
        }

        /// <summary>
        /// Reply items are read as BulkProduct. The json argument must already be the complete
        /// request body, because it is passed through unchanged.
        /// </summary>
        public IShoperBulkApiResponse<BulkProduct> ExecuteProducts(string json)
        {
            // Every method here asks for the same BulkList request kind. They differ only in the
            // item type used to read the reply, so the request carries no entity kind beyond what
            // the JSON holds.
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            // Here Prepare runs before the body is attached. The parameter-based methods in this
            // folder add their parameters before calling Prepare, so keep each sequence as it is
            // when editing.
            request.Prepare();
            AddRequestBody(request,json);
            // Copied after Prepare so that the public _CURRENT property exposes the prepared web
            // request of the most recent call. A later call on the same instance overwrites it.
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkProduct>();
        }

        /// <summary>
        /// Same steps as ExecuteProducts, but the reply is read as a bulk POST response of
        /// BulkAddProduct items.
        /// </summary>
        public IShoperBulkPostApiResponse<BulkAddProduct> ExecuteAddProducts(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            // Returns IShoperBulkPostApiResponse rather than IShoperBulkApiResponse, so callers of
            // this method handle a different result type from the other bulk calls.
            return request.GetBulkPostResponseJsonSerialized<BulkAddProduct>();
        }

        /// <summary>
        /// From here on, each method repeats the ExecuteProducts steps line for line and differs
        /// only in the item type given to GetBulkResponseJsonSerialized. Any change to the sequence
        /// has to be made in every one of them.
        /// </summary>
        public IShoperBulkApiResponse<BulkProductImage> ExecuteProductImages(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkProductImage>();
        }

        public IShoperBulkApiResponse<BulkCategory> ExecuteCategories(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkCategory>();
        }

        public IShoperBulkApiResponse<BulkOrderProducts> ExecuteOrderProducts(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkOrderProducts>();
        }

        public IShoperBulkApiResponse<BulkOptionGroup> ExecuteOptionGroups(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkOptionGroup>();
        }

        public IShoperBulkApiResponse<BulkOption> ExecuteOptions(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkOption>();
        }

        public IShoperBulkApiResponse<BulkOptionValue> ExecuteOptionValues(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkOptionValue>();
        }

        public IShoperBulkApiResponse<BulkAdditionalField> ExecuteAdditionalFields(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkAdditionalField>();
        }

        public IShoperBulkApiResponse<BulkGauge> ExecuteGauges(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkGauge>();
        }

        public IShoperBulkApiResponse<BulkParcel> ExecuteParcels(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkParcel>();
        }

        public IShoperBulkApiResponse<BulkStatus> ExecuteStatuses(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkStatus>();
        }

        public IShoperBulkApiResponse<BulkShipping> ExecuteShippings(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkShipping>();
        }

        public IShoperBulkApiResponse<BulkPayment> ExecutePayments(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkPayment>();
        }

        public IShoperBulkApiResponse<BulkUnit> ExecuteUnits(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkUnit>();
        }

        public IShoperBulkApiResponse<BulkProducer> ExecuteProducers(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkProducer>();
        }

        public IShoperBulkApiResponse<BulkDelivery> ExecuteDeliveries(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkDelivery>();
        }

        public IShoperBulkApiResponse<BulkAttributeGroup> ExecuteAttributeGroups(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkAttributeGroup>();
        }

        public IShoperBulkApiResponse<BulkAttribute> ExecuteAttributes(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkAttribute>();
        }

        public IShoperBulkApiResponse<BulkProductStock> ExecuteProductStocks(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkProductStock>();
        }

        /// <summary>
        /// Last of the repeated bulk methods. Its reply items are read as BulkOrder, a different
        /// type from the BulkOrderProducts used by ExecuteOrderProducts.
        /// </summary>
        public IShoperBulkApiResponse<BulkOrder> ExecuteOrders(string json)
        {
            IRequest request = _requestResolver(_resource, ResourceType.BulkList);
            request.Prepare();
            AddRequestBody(request, json);
            this._CURRENT = request._CURRENT;
            return request.GetBulkResponseJsonSerialized<BulkOrder>();
        }

        /// <summary>
        /// Every bulk method routes its body through here, so the JSON that was sent stays readable
        /// after the call.
        /// </summary>
        protected void AddRequestBody(IRequest req, string json)
        {
            // Recorded before AddBody runs, so _CURRENT_BODY holds the body even if attaching it
            // throws. Like _CURRENT, it keeps only the latest call's value.
            this._CURRENT_BODY = json;
            req.AddBody(json);
        }
    }
}
