/*
 * Declares a list call with limit, order, page, offset and filters; the numeric defaults are -1
 * and the text defaults are null.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods.Interfaces
{
	public interface IApiListMethod<TCol>
	where TCol : class
	{
		IShoperApiResponse<TCol> Execute(int limit = -1, string order = null, int page = -1, int offset = -1, string filters = null);
	}
}
