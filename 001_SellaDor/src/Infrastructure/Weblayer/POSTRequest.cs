using System;
using System.Net;
using System.Text;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Klasa zapytania POST.
    /// </summary>
    public class POSTRequest : BaseRequest
    {
        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public POSTRequest(string requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public POSTRequest(Uri requestUri)
            : base(requestUri)
        {
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected override HttpWebRequest CreateWebRequest()
        {
            // Sends the payload as form data, for example client_id=a&client_secret=b, URL-encoded
            // by ParseQueryString.
            var request = base.CreateWebRequest();
            request.ProtocolVersion = HttpVersion.Version11;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // ASCII encoding is enough because the URL-encoded text is pure ASCII.
            var encodedData = Encoding.ASCII.GetBytes(Payload.ToString());

            // ContentLength must be set before GetRequestStream, and must match the number of
            // bytes written.
            request.ContentLength = encodedData.Length;

            using (var stream = request.GetRequestStream())
            {
                stream.Write(encodedData, 0, encodedData.Length);
                stream.Flush();
            }

            return request;
        }
    }
}
