using System;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Zapytanie GET.
    /// </summary>
    public class GETRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public GETRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public GETRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            var payload = Payload.ToString();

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
