/*
 * Base for the request wrappers: keeps the resource name and resolver, and exposes the latest
 * call's web request and body.
 */
using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.ApiSetMethods
{
    public abstract class ApiMethod
    {
        protected RequestResolverDelegate _requestResolver;
        protected string _resource;
        public System.Net.HttpWebRequest _CURRENT { get; set; }
        public string _CURRENT_BODY { get; set; }
        public ApiMethod(string resource, RequestResolverDelegate requestResolver)
        {
            _resource = resource;
            _requestResolver = requestResolver;
        }
    }
}
