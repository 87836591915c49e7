/*
 * Entry point for the shop's REST resources. The static constructor sets process-wide Json.NET
 * defaults. Each constructor fills the ApiResource-marked properties through
 * RestContextInitializer, and those containers get their requests by calling back into
 * GetNewRequest. GetNewToken posts the client credentials and, on success, stores the token that
 * each later resource request must carry. Each resource path is appended to the shop address fixed
 * at construction.
 */
using System;
using System.Collections.Generic;

using SellaDor.Extensions;
using SellaDor.Infrastructure.ApiSetMethods;
using SellaDor.Infrastructure.Initializers;
using SellaDor.Infrastructure.Weblayer;
using SellaDor.Infrastructure.Weblayer.Interfaces;
using SellaDor.JsonConverters;

using Newtonsoft.Json;

namespace SellaDor
{
    /// <summary>
    /// Kontekst REST sklepu.
    /// </summary>
    public class RestContext
    {
        private Uri _shoperUri;

        /// <summary>
        /// JsonConvert.DefaultSettings is global, so bools written as 1/0 and omitted null members
        /// apply to every JsonConvert call in the process, including the deserialization in
        /// BaseRequest.
        /// </summary>
        static RestContext()
        {
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
                                                    {
                                                        Converters = new List<JsonConverter> { new BooleanJsonConverter() },
                                                        NullValueHandling = NullValueHandling.Ignore
                                                    };
        }

        /// <summary>
        /// Runs before the public constructors assign _shoperUri; the resolver lambda reads the
        /// field only when it is invoked, so requests made after construction see the address.
        /// </summary>
        private RestContext()
        {
            InitializeSets();
        }

        /// <summary>
        /// Tworzy kontekst dla wskazanego adresu sklepu.
        /// </summary>
        /// <param name="shoperUri">Adres sklepu.</param>
        public RestContext(Uri shoperUri)
            : this()
        {
            _shoperUri = shoperUri;
        }

        /// <summary>
        /// Tworzy kontekst dla wskazanego adresu sklepu.
        /// </summary>
        /// <param name="shoperUri">Adres sklepu.</param>
        public RestContext(string shoperUri)
            : this()
        {
            _shoperUri = new Uri(shoperUri);
        }

        private void InitializeSets()
        {
            // Every container request passes requiresToken as true, so GetNewToken, or setting
            // Token, must come before any resource call.
            RequestResolverDelegate resolver = (res, trans) => GetNewRequest(res, trans, true);
            var initializer = new RestContextInitializer(this, resolver);
            initializer.Initialize();
        }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public IToken Token { get; set; }

        /// <summary>
        /// Uzyskuje nowy token dostępu.
        /// </summary>
        /// <param name="userId">Identyfikator klienta.</param>
        /// <param name="userSecret">Sekret klienta.</param>
        /// <param name="assignNewToken">Czy przypisać uzyskany token do kontekstu.</param>
        /// <returns>Odpowiedź z serwera.</returns>
        public IShoperApiResponse<Token> GetNewToken(string userId, string userSecret, bool assignNewToken = true)
        {
            // The token request is built directly rather than through GetNewRequest, so it needs
            // no token; the credentials go as the form fields client_id and client_secret.
            var resource = "webapi/rest/auth";
            var request = new POSTRequest(_shoperUri.GetResourceAbsUri(resource));
            request.AddParam("client_id", userId);
            request.AddParam("client_secret", userSecret);
            request.Prepare();

            var response = request.GetResponseJsonSerialized<Token>("");

            // A failed call leaves the current Token untouched, and the caller inspects the
            // returned response.
            if (response.Success && assignNewToken)
            {
                Token = response.ResponseData;
            }

            return response;
        }

        /// <summary>
        /// Tworzy nowe żądanie dla wskazanego zasobu.
        /// </summary>
        /// <param name="resource">Zasób.</param>
        /// <param name="transferMethod">Rodzaj żądania.</param>
        /// <param name="requiresToken">Czy żądanie wymaga tokenu.</param>
        /// <returns>Żądanie.</returns>
        protected IRequest GetNewRequest(string resource, ResourceType transferMethod, bool requiresToken)
        {
            IRequest request;

            // Picks the request subclass, which decides the HTTP method and how Payload shapes the
            // address or body; any other ResourceType value throws.
            switch (transferMethod)
            {
                case ResourceType.Get:
                    request = new GetResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                case ResourceType.Insert:
                    request = new InsertResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                case ResourceType.Delete:
                    request = new DeleteResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                case ResourceType.Update:
                    request = new UpdateResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                case ResourceType.List:
                    request = new ListResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                case ResourceType.BulkList:
                    request = new BulkListResourceRequest(_shoperUri.GetResourceAbsUri(resource));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(transferMethod));
            }

            if (requiresToken)
            {
                if (Token == null)
                {
                    throw new Exception("Brak autentykacji.");
                }

                // Checked against the local clock; ExpirationDate is set when expires_in is read,
                // so expires_in 3600 read at 10:00 expires at 11:00.
                if (Token.ExpirationDate <= DateTime.Now)
                {
                    throw new Exception("Token wygasł.");
                }

                request.AssignAccessToken(Token);
            }

            return request;
        }
    }
}
