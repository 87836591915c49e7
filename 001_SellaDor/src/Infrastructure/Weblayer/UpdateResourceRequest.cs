using System;
using System.IO;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Klasa zapytania UPDATE.
    /// </summary>
    public class UpdateResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public UpdateResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public UpdateResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Needs both "id" and "data" parameters. A missing id leaves a trailing "/" in the
            // URL, and a missing data sends an empty body.
            var id = Payload["id"];
            var data = Payload["data"];

            // Example: id=12 turns .../products into .../products/12.
            RequestUri = new Uri($"{RequestUri.ToString()}/{id}");

            var request = base.CreateWebRequest();
            request.ContentType = "application/json";
            request.Method = "PUT";

            // The body is written during Prepare, so all headers must be set before that call.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(data);
                streamWriter.Flush();
                streamWriter.Close();
            }

            return request;
        }
    }
}
