/*
 * Declares updating data and getting a boolean response, and is contravariant in the data type.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IUpdatable<in TUpdateData>
		where TUpdateData : class
	{
		IShoperApiResponse<bool> Update(TUpdateData data);
	}
}
