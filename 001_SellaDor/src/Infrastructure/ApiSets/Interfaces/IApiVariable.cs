/*
 * Combines insert, get by int or long id, update and delete with the resource name; insert and
 * update take the same data type.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IApiVariable<TGetData, TUpdateData>
		: IInsertable<TUpdateData>,
		  IGettable<TGetData>,
		  IGettableLong<TGetData>,
		  IUpdatable<TUpdateData>,
		  IDeletable
		where TGetData    : class
		where TUpdateData : class
	{
		string Resource { get; }
	}
}
