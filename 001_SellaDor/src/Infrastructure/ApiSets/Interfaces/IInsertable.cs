/*
 * Declares inserting data and getting an integer response, and is contravariant in the data type.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IInsertable<in TUpdateData>
		where TUpdateData : class
	{
		IShoperApiResponse<int> Insert(TUpdateData data);
	}
}
