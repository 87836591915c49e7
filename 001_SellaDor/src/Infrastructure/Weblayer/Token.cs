using System;

using SellaDor.Infrastructure.Weblayer.Interfaces;

using Newtonsoft.Json;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Klasa reprezentująca token.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class Token : IToken
    {
        /// <summary>
        /// Backing field; setting ExpiresIn also recomputes ExpirationDate.
        /// </summary>
        private long _expiresIn;

        /// <summary>
        /// Tworzy instancję klasy <see cref="Token"/>.
        /// </summary>
        public Token()
        {
            CreationDate = DateTime.Now;
        }

        /// <summary>
        /// Gets the value of the access_token.
        /// </summary>
        [JsonProperty(PropertyName = "access_token")]
        public virtual string AccessToken { get; set; }

        /// <summary>
        /// Gets the value of the expires_in.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in")]
        public virtual long ExpiresIn
        {
            get => _expiresIn;
            // Expiry is measured from the moment the value is set, using local time. Example:
            // expires_in 3600 parsed at 10:00 gives an ExpirationDate of 11:00.
            set
            {
                _expiresIn = value;
                ExpirationDate = DateTime.Now.AddSeconds(value);
            }
        }

        /// <summary>
        /// Gets the value of the token_type.
        /// </summary>
        [JsonProperty(PropertyName = "token_type")]
        public virtual TokenType TokenType { get; set; }

        /// <summary>
        /// Gets the expiration date.
        /// </summary>
        public virtual DateTime ExpirationDate { get; private set; }

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        public virtual DateTime CreationDate { get; private set; }

        /// <summary>
        /// Gets the value of the refresh_token.
        /// </summary>
        [JsonProperty(PropertyName = "refresh_token")]
        public virtual string RefreshToken { get; set; }
    }
}
