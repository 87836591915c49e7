/*
 * Declares an object that exposes the name of its API resource.
 */
namespace SellaDor.Infrastructure.ApiSets.Interfaces
{
	public interface IApiResource
	{
		string Resource { get; }
	}
}
