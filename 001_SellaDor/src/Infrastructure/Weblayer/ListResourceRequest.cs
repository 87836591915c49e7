using System;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Zapytanie LIST
    /// </summary>
    public class ListResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public ListResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public ListResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Values are appended exactly as stored, without URL encoding, and a trailing "&" is
            // left. Example: limit=50, page=2 gives ?limit=50&page=2&. A key with several values
            // is joined with commas by the indexer.
            var payload = string.Empty;

            foreach (string key in Payload.Keys)
            {
                var val = Payload[key];
                payload = payload + key + "=" + val + "&";
            }

            if (payload != string.Empty)
            {
                RequestUri = new Uri($"{RequestUri.ToString()}?{payload}");
            }

            var request = base.CreateWebRequest();
            request.Method = "GET";
            request.ContentType = "application/json";
            return request;
        }
    }
}
