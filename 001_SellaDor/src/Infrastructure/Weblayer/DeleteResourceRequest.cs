using System;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Klasa zapytania DELETE
    /// </summary>
    public class DeleteResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public DeleteResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public DeleteResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Only the first value of the first key is used, as the id path segment. Example:
            // {id=15} gives .../resource/15. With an empty payload, the collection itself is
            // deleted.
            if (Payload.Count > 0)
            {
                var payload = Payload.GetValues(0)[0];

                RequestUri = new Uri($"{RequestUri.ToString()}/{payload}");
            }

            var request = base.CreateWebRequest();
            request.Method = "DELETE";
            request.ContentType = "application/json";
            return request;
        }
    }
}
