/*
 * Combines reading, listing, updating, inserting and deleting for one resource, and adds _CURRENT,
 * which exposes an HttpWebRequest.
 */
using System.Net;
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IApiSet<TGetData, TUpdateData, TInsertData, TListType>
		: IReadOnlyApiSet<TGetData, TListType>,
		  IUpdatable<TUpdateData>,
		  IInsertable<TInsertData>,
		  IDeletable
		where TGetData    : class
		where TUpdateData : class
		where TInsertData : class
		where TListType : class
	{
		HttpWebRequest _CURRENT { get; }
	}
}
