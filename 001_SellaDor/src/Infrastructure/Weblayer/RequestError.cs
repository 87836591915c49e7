using SellaDor.Infrastructure.Weblayer.Interfaces;

using Newtonsoft.Json;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Błąd zwrócony przez serwer.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RequestError : IRequestError
    {
        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [JsonProperty(PropertyName = "error", Order = 1)]
        public string Error { get; set; }

        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        [JsonProperty(PropertyName = "error_description", Order = 2)]
        public string ErrorDescription { get; set; }
    }
}
