using System;
using System.IO;
using System.Net;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Żądanie POST na zasób.
    /// </summary>
    public class InsertResourceRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public InsertResourceRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public InsertResourceRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Needs at least one parameter holding the JSON body; an empty payload throws. Only
            // the first value of the first key is sent.
            var data = Payload.GetValues(0)[0];

            var request = base.CreateWebRequest();
            request.ContentType = "application/json";
            request.Method = "POST";

            // The body is written while the request is created, so headers cannot be changed after
            // Prepare.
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
