namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	/// <summary>
	/// Read side of a resource: get by int or long id, list, and the resource name.
	/// </summary>
	public interface IReadOnlyApiSet<TGetData, TListType>
		: IGettable<TGetData>,
		  IGettableLong<TGetData>,
		  IListable<TListType>,
		  IApiResource
		where TGetData  : class
		where TListType : class
	{
	}
}
