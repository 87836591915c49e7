using System.Net;

using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Odpowiedź zbiorcza z serwera zawierająca dane.
    /// </summary>
    /// <typeparam name="TData">Typ danych.</typeparam>
    public class ShoperBulkApiResponse<TData> : ShoperBulkApiResponse, IShoperBulkApiResponse<TData>
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperBulkApiResponse{TData}"/>.
        /// </summary>
        /// <param name="statusCode">Kod statusu.</param>
        /// <param name="data">Dane.</param>
        public ShoperBulkApiResponse(HttpStatusCode statusCode, TData data)
            : base(statusCode)
        {
            ResponseData = data;
        }

        /// <summary>
        /// Gets the response data.
        /// </summary>
        public TData ResponseData { get; private set; }
    }

    /// <summary>
    /// Odpowiedź zbiorcza z serwera.
    /// </summary>
    public class ShoperBulkApiResponse : IShoperBulkApiResponse
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperBulkApiResponse"/>.
        /// </summary>
        /// <param name="statusCode">Kod statusu.</param>
        public ShoperBulkApiResponse(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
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
    }
}
