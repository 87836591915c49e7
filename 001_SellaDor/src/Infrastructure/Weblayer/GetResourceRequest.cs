using System;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Zapytanie GET na zasób.
    /// </summary>
    public class GetResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public GetResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public GetResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Only the first value of the first key is used, as a path segment. Example: {id=7}
            // gives .../resource/7. Other keys are ignored.
            if (Payload.Count > 0)
            {
                var payload = Payload.GetValues(0)[0];

                RequestUri = new Uri($"{RequestUri.ToString()}/{payload}");
            }

            var request = base.CreateWebRequest();
            request.Method = "GET";
            request.ContentType = "application/json";
            return request;
        }
    }
}
