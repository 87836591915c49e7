/*
 * Bundles every call on one REST resource into one object. The constructor builds one method
 * object for each kind of call, and each gets the same resource name and request resolver. Each
 * public method records its method object in _lastMethod and then delegates to it, which makes
 * _CURRENT report the request of the latest call on this instance and null before any call. All
 * bulk getters share one ApiBulkListMethod object. The single-type subclass uses one data type for
 * get, update and insert, and wraps lists in ApiCollection.
 */
using System.Net;
using SellaDor.Infrastructure.ApiSetMethods;
using SellaDor.Infrastructure.ApiSets.Interfaces;
using SellaDor.Infrastructure.Weblayer.Containers;
using SellaDor.Infrastructure.Weblayer.Interfaces;
using ShoperRestDataTypes;

namespace SellaDor.Infrastructure.ApiSets
{
	public class ApiSet<TGetData, TUpdateData, TInsertData, TListType> :
		IApiSet<TGetData, TUpdateData, TInsertData, TListType>
		where TGetData        : class
		where TUpdateData     : class
		where TInsertData     : class
		where TListType : class
	{
		/// <summary>
		/// Kept alongside the method objects, each of which received the same resolver, so derived
		/// classes can build further requests for this resource themselves.
		/// </summary>
		protected RequestResolverDelegate _requestResolver;

		/// <summary>
		/// The six method objects are created once in the constructor and reused on every call, so
		/// any state they hold carries over between calls on this set.
		/// </summary>
		private ApiListMethod<TListType>        _apiListMethod;
		private ApiBulkListMethod               _apiBulkListMethod;
		private ApiGetMethod<TGetData>          _apiGetMethod;
		private ApiDeleteMethod                 _apiDeleteMethod;
		private ApiInsertMethod<TInsertData>    _apiInsertMethod;
		private ApiUpdateMethod<TUpdateData>    _apiUpdateMethod;
		public  string                           Resource       { get; private set; }
		/// <summary>
		/// The method object that the last call on this set ran.
		/// </summary>
		private ApiMethod                        _lastMethod;
		/// <summary>
		/// The web request of the last call on this set, as its method object recorded it.
		/// </summary>
		public  HttpWebRequest                   _CURRENT       => _lastMethod?._CURRENT;

		/// <summary>
		/// The resource name and resolver are handed unchanged to all six method objects, and
		/// nothing here checks them for null.
		/// </summary>
		public ApiSet(string resource, RequestResolverDelegate requestResolver)
		{
			_requestResolver = requestResolver;
			Resource         = resource;
			_apiListMethod   = new ApiListMethod<TListType>(resource, requestResolver);
			_apiGetMethod    = new ApiGetMethod<TGetData>(resource, requestResolver);
			_apiDeleteMethod = new ApiDeleteMethod(resource, requestResolver);
			_apiInsertMethod = new ApiInsertMethod<TInsertData>(resource, requestResolver);
			_apiUpdateMethod = new ApiUpdateMethod<TUpdateData>(resource, requestResolver);
			_apiBulkListMethod = new ApiBulkListMethod(resource, requestResolver);
		}

		/// <summary>
		/// _lastMethod is set before Execute runs, so if Execute throws, _CURRENT still reads from
		/// the delete method object.
		/// </summary>
		public IShoperBulkApiResponse            Delete(int id) 
		{
			_lastMethod = _apiDeleteMethod;
			return _apiDeleteMethod.Execute(id);
		}

		/// <summary>
		/// Only this int overload is virtual, so an override changes Get(int) but leaves Get(long)
		/// calling the get method object directly.
		/// </summary>
		public virtual IShoperApiResponse<TGetData> Get(int id) 
		{
			_lastMethod = _apiGetMethod;
			return _apiGetMethod.Execute(id);
		}

		/// <summary>
		/// The default -1 and null arguments pass through unchanged, and the list method object
		/// decides what they mean.
		/// </summary>
		public IShoperApiResponse<TListType> GetList(int limit = -1, string order = null, int page = -1, int offset = -1, string filters = null)
		{
			_lastMethod = _apiListMethod;
			return _apiListMethod.Execute(limit, order, page, offset, filters);
		}

		/// <summary>
		/// Every bulk getter below records the same shared _apiBulkListMethod. After any of them,
		/// _CURRENT shows that object's latest request, whichever bulk type was asked for.
		/// </summary>
		public IShoperBulkApiResponse<BulkProduct> GetBulkProductList(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteProducts(json);			
		}

		/// <summary>
		/// Unlike the other bulk getters, this returns a bulk post response, whose base interface
		/// carries Success but no StatusCode.
		/// </summary>
		public IShoperBulkPostApiResponse<BulkAddProduct> GetBulkAddProduct(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteAddProducts(json);			
		}

		public IShoperBulkApiResponse<BulkProductImage> GetBulkProductImageList(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteProductImages(json);			
		}
                
		public IShoperBulkApiResponse<BulkCategory> GetBulkCategoryList(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteCategories(json);			
		}

		public IShoperBulkApiResponse<BulkOrderProducts> GetBulkOrderProducts(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteOrderProducts(json);			
		}

		public IShoperBulkApiResponse<BulkOptionGroup> GetBulkOptionGroups(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteOptionGroups(json);			
		}

		public IShoperBulkApiResponse<BulkOption> GetBulkOptions(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteOptions(json);			
		}

		public IShoperBulkApiResponse<BulkOptionValue> GetBulkOptionValues(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteOptionValues(json);			
		}

		public IShoperBulkApiResponse<BulkAdditionalField> GetBulkAdditionalFields(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteAdditionalFields(json);			
		}

		public IShoperBulkApiResponse<BulkGauge> GetBulkGauges(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteGauges(json);			
		}

		public IShoperBulkApiResponse<BulkParcel> GetBulkParcels(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteParcels(json);			
		}

		public IShoperBulkApiResponse<BulkStatus> GetBulkStatuses(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteStatuses(json);			
		}

		public IShoperBulkApiResponse<BulkShipping> GetBulkShippings(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteShippings(json);			
		}

		public IShoperBulkApiResponse<BulkPayment> GetBulkPayments(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecutePayments(json);			
		}

		public IShoperBulkApiResponse<BulkUnit> GetBulkUnits(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteUnits(json);			
		}

		public IShoperBulkApiResponse<BulkProducer> GetBulkProducers(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteProducers(json);			
		}

		public IShoperBulkApiResponse<BulkDelivery> GetBulkDeliveries(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteDeliveries(json);			
		}

		public IShoperBulkApiResponse<BulkAttributeGroup> GetBulkAttributeGroups(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteAttributeGroups(json);			
		}

		public IShoperBulkApiResponse<BulkAttribute> GetBulkAttributes(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteAttributes(json);			
		}

		public IShoperBulkApiResponse<BulkProductStock> GetBulkProductStockList(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteProductStocks(json);			
		}

		public IShoperBulkApiResponse<BulkOrder> GetBulkOrderList(string json)
		{
			_lastMethod = _apiBulkListMethod;
			return _apiBulkListMethod.ExecuteOrders(json);			
		}

		/// <summary>
		/// The response data is an integer, as IInsertable declares.
		/// </summary>
		public IShoperApiResponse<int>           Insert(TInsertData data) 
		{
			_lastMethod = _apiInsertMethod;
			return _apiInsertMethod.Execute(data);
		}
		/// <summary>
		/// The response data is a boolean, as IUpdatable declares.
		/// </summary>
		public IShoperApiResponse<bool>        Update(TUpdateData data) 
		{
			_lastMethod = _apiUpdateMethod;
			return _apiUpdateMethod.Execute(data);
		}

		/// <summary>
		/// Records the same get method object as Get(int) and forwards the long id unchanged.
		/// </summary>
		public IShoperApiResponse<TGetData> Get(long id)
		{
			_lastMethod = _apiGetMethod;
			return _apiGetMethod.Execute(id);
		}
	}

	/// <summary>
	/// For example, ApiSet&lt;X&gt; is exactly ApiSet&lt;X, X, X, ApiCollection&lt;X&gt;&gt;, so
	/// get, update and insert share X and lists arrive as an ApiCollection of X.
	/// </summary>
	public class ApiSet<TData> : ApiSet<TData,TData,TData,ApiCollection<TData>> 
		where TData : class
	{
		public ApiSet(string resource,
		              RequestResolverDelegate requestResolver) : base(resource, requestResolver)
		{
		}
	}
}
