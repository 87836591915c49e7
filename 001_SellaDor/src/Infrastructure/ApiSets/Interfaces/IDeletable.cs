/*
 * Declares deleting an item by integer id, which returns a bulk response.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IDeletable
	{
		IShoperBulkApiResponse Delete(int id);
	}
}
