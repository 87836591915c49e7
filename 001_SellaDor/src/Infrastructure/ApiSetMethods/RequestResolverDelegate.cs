/*
 * Builds the request object for a resource name and a kind of call.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods
{
	public delegate IRequest RequestResolverDelegate(string resource, ResourceType transferMethod);
}
