using System.Collections.Generic;

using Newtonsoft.Json;

namespace SellaDor.Infrastructure.Weblayer.Containers
{
    /// <summary>
    /// Kolekcja wyświetlana przez API.
    /// </summary>
    /// <typeparam name="TData">Typ objektu.</typeparam>
    public class ApiCollection<TData>
    {
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the list.
        /// </summary>
        [JsonProperty(PropertyName = "list")]
        public ICollection<TData> List { get; set; }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets the pages.
        /// </summary>
        [JsonProperty(PropertyName = "pages")]
        public int Pages { get; set; }
    }
}
