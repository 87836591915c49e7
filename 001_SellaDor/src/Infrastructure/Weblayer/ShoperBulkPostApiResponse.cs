using System.Net;

using SellaDor.Infrastructure.Weblayer.Interfaces;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Odpowiedź zbiorcza POST z serwera zawierająca dane.
    /// </summary>
    /// <typeparam name="TData">Typ danych.</typeparam>
    public class ShoperBulkPostApiResponse<TData> : ShoperBulkPostApiResponse, IShoperBulkPostApiResponse<TData>
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperBulkPostApiResponse{TData}"/>.
        /// </summary>
        /// <param name="statusCode">Kod statusu.</param>
        /// <param name="data">Dane.</param>
        public ShoperBulkPostApiResponse(HttpStatusCode statusCode, TData data)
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
    /// Odpowiedź zbiorcza POST z serwera.
    /// </summary>
    public class ShoperBulkPostApiResponse : IShoperBulkPostApiResponse
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="ShoperBulkPostApiResponse"/>.
        /// </summary>
        /// <param name="statusCode">Kod statusu.</param>
        public ShoperBulkPostApiResponse(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Gets a value indicating whether the request succeeded.
        /// </summary>
        public bool Success => (int)StatusCode >= 200 && (int)StatusCode < 300;

        /// <summary>
        /// Gets the status code.
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }
    }
}
