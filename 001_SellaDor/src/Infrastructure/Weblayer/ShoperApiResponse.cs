using System.Net;

using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Odpowiedź z serwera zawierająca dane.
    /// </summary>
    /// <typeparam name="TData">Typ danych.</typeparam>
    public class ShoperApiResponse<TData> : ShoperApiResponse, IShoperApiResponse<TData>
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperApiResponse{TData}"/>.
        /// </summary>
        public ShoperApiResponse(HttpStatusCode statusCode, string statusDescription, string errorMessage, TData data, HttpWebRequest request, string body, string responseBody)
            : base(statusCode, statusDescription, errorMessage, request, body, responseBody)
        {
            ResponseData = data;
        }

        /// <summary>
        /// Gets the response data.
        /// </summary>
        public TData ResponseData { get; private set; }
    }

    /// <summary>
    /// Odpowiedź z serwera.
    /// </summary>
    public class ShoperApiResponse : IShoperApiResponse
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperApiResponse"/>.
        /// </summary>
        public ShoperApiResponse(HttpStatusCode statusCode, string statusDescription, string errorMessage, HttpWebRequest request, string body, string responseBody)
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
            ErrorMessage = errorMessage;
            Request = request;
            RequestBody = body;
            ResponseBody = responseBody;
        }

        /// <summary>
        /// Gets the status code.
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }

        /// <summary>
        /// Gets the status description.
        /// </summary>
        public string StatusDescription { get; private set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the request succeeded.
        /// </summary>
        public bool Success => (int)StatusCode >= 200 && (int)StatusCode < 300;

        /// <summary>
        /// Gets the request.
        /// </summary>
        public HttpWebRequest Request { get; private set; }

        /// <summary>
        /// Gets the request body.
        /// </summary>
        public string RequestBody { get; private set; }

        /// <summary>
        /// Gets the response body.
        /// </summary>
        public string ResponseBody { get; private set; }
    }
}
