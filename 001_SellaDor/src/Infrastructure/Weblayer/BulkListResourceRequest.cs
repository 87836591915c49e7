using System;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Zapytanie zbiorcze na listę zasobów.
    /// </summary>
    public class BulkListResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public BulkListResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public BulkListResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Query parameters go into the URL, and the JSON body is added afterwards with
            // AddBody.
            var payload = Payload.ToString();

            if (payload != string.Empty)
            {
                // CreateWebRequest changes RequestUri, so calling Prepare twice appends the query
                // again.
                RequestUri = new Uri($"{RequestUri.ToString()}?{payload}");
            }

            var request = base.CreateWebRequest();
            // POST with an empty Content-Length; AddBody writes the body after this method
            // returns.
            request.Method = "POST";
            request.ContentType = "application/json";
            return request;
        }
    }
}
