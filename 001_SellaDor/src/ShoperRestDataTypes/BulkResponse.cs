using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShoperRestDataTypes
{
    /// <summary>
    /// Odpowiedź zasobu bulk: jeden element na każde zapytanie cząstkowe, w kolejności wysłania.
    /// </summary>
    public class BulkResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether any sub-request failed.
        /// </summary>
        [JsonProperty(PropertyName = "errors")]
        public bool Errors { get; set; }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public List<BulkResponseItem> Items { get; set; }
    }

    /// <summary>
    /// Odpowiedź na jedno zapytanie cząstkowe.
    /// </summary>
    public class BulkResponseItem
    {
        /// <summary>
        /// Gets or sets the id given to the sub-request.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the HTTP status code of the sub-request.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }

        /// <summary>
        /// Gets or sets what the sub-request answers alone: a record, a list page, an id or an error.
        /// </summary>
        [JsonProperty(PropertyName = "body")]
        public JToken Body { get; set; }
    }
}
