using System;

namespace SellaDor.Extensions
{
    /// <summary>
    /// Dodatek dla typu Uri.
    /// </summary>
    public static class UriExtensions
    {
        /// <summary>
        /// Gets absolute URI for the resource.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="resource">The resource.</param>
        /// <returns>Uri assigned for endpoint request.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// uri
        /// or
        /// resource
        /// </exception>
        public static Uri GetResourceAbsUri(this Uri uri, string resource)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (resource == null)
            {
                throw new ArgumentNullException(nameof(resource));
            }

            return uri.ToString().EndsWith("/") ? new Uri($"{uri}{resource}") : new Uri($"{uri}/{resource}");
        }
    }
}
