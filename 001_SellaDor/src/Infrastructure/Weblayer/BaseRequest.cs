/*
 * Wraps one HttpWebRequest. Subclasses choose the method, address and body in CreateWebRequest,
 * while this base collects parameters in Payload, holds the bearer token, sends the request and
 * turns the reply into response objects. Callers add parameters and the token first, then call
 * Prepare, which builds the request from that state, and only then call one of the Get methods.
 * Every send passes the reply to CheckLimit, which may pause the thread. Bodies are read through
 * GetStringFromStream, and its static CurrentStreamData is what the response objects receive as
 * the raw body.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

using SellaDor.Extensions;
using SellaDor.Infrastructure.Weblayer.Interfaces;

using Newtonsoft.Json;

namespace SellaDor.Infrastructure.Weblayer
{
    /// <summary>
    /// Bazowa klasa żądania.
    /// </summary>
    public abstract class BaseRequest : IRequest
    {
        /// <summary>
        /// The _request.
        /// </summary>
        protected HttpWebRequest _request;

        /// <summary>
        /// Gets the _current.
        /// </summary>
        public HttpWebRequest _CURRENT => _request;

        /// <summary>
        /// Gets the payload.
        /// </summary>
        protected NameValueCollection Payload { get; private set; }

        /// <summary>
        /// Gets or sets the request URI.
        /// </summary>
        protected Uri RequestUri { get; set; }

        /// <summary>
        /// Gets the token.
        /// </summary>
        protected IToken Token { get; private set; }

        /// <summary>
        /// Both public constructors chain here, so Payload exists before any AddParam call.
        /// </summary>
        private BaseRequest()
        {
            // ParseQueryString on an empty string gives an empty, writable collection whose
            // ToString URL-encodes its pairs as key=value joined by &; subclasses that call
            // Payload.ToString rely on that format.
            Payload = HttpUtility.ParseQueryString(string.Empty);
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public BaseRequest(Uri requestUri)
            : this()
        {
            RequestUri = requestUri;
        }

        /// <summary>
        /// Tworzy silnik zapytań ze wskazanego adresu.
        /// </summary>
        /// <param name="requestUri">Adres zapytania.</param>
        public BaseRequest(string requestUri)
            : this()
        {
            // A relative or malformed address string throws UriFormatException here, at
            // construction time.
            RequestUri = new Uri(requestUri);
        }

        /// <summary>
        /// Uzyskuje deserializowaną odpowiedź z serwera (gdy odpowiedź oczekiwana jest jako klasa).
        /// </summary>
        /// <typeparam name="TReturnData">The type of the return data.</typeparam>
        /// <param name="body">Body do zapisu</param>
        /// <returns>The response from serwer.</returns>
        public IShoperApiResponse<TReturnData> GetResponseJsonSerialized<TReturnData>(string body)
            where TReturnData : class
        {
            // Prepare is what assigns _request; calling a Get method before it throws
            // ArgumentNullException.
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            // The protocol is forced to HTTP/1.1 just before sending, whatever was set since
            // Prepare.
            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                // GetResponse throws WebException for error status codes as well as transport
                // failures, so both kinds of failure go to the catch below.
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    // The rate limit is checked before the body is read, so the pause happens even
                    // when deserialization later throws.
                    CheckLimit(response);
                    // A body that fails to parse throws JsonReaderException, which is not a
                    // WebException, so it leaves this method and reaches the caller.
                    var data = DeserializeDataFromStream<TReturnData>(response.GetResponseStream().GetStringFromStream());

                    // The error message is empty on success; the request, the sent body and the
                    // raw text just read are attached for inspection.
                    return new ShoperApiResponse<TReturnData>(
                        response.StatusCode,
                        response.StatusDescription,
                        "",
                        data,
                        _request,
                        body,
                        StreamExtensions.CurrentStreamData);
                }
            }
            catch (WebException e)
            {
                // e.Response is null when no HTTP reply arrived (DNS or connection failure).
                // CheckLimit then only sleeps, and the failure is returned with status code 0.
                var response = (HttpWebResponse)e.Response;

                CheckLimit(response);
                if (response == null)
                {
                    // Status 0 lies outside 200–299, so Success is false; e.Status names the
                    // transport failure and both data and the raw body are null.
                    return new ShoperApiResponse<TReturnData>(0, e.Status.ToString(), e.Message, null, _request, body, null);
                }

                IRequestError error = null;

                // The error body is parsed as an object with error and error_description; if
                // reading or parsing fails, the exception is swallowed and error stays null, which
                // gives an empty message.
                try
                {
                    error = DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                // CurrentStreamData holds the error body if reading it succeeded; if the read
                // itself failed, it still holds whatever an earlier read stored.
                return new ShoperApiResponse<TReturnData>(
                    response.StatusCode,
                    response.StatusDescription,
                    error == null ? "" : error.ErrorDescription,
                    null,
                    _request,
                    body,
                    StreamExtensions.CurrentStreamData);
            }
        }

        /// <summary>
        /// Uzyskuje deserializowaną odpowiedź z serwera (gdy odpowiedź oczekiwana jest jako prosty value type).
        /// </summary>
        /// <typeparam name="TReturnData">The type of the return data.</typeparam>
        /// <param name="body">Body do zapisu</param>
        /// <returns>
        /// The response from serwer.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">_request</exception>
        public IShoperApiResponse<TReturnData> GetResponseValueType<TReturnData>(string body)
            where TReturnData : struct
        {
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    CheckLimit(response);
                    // CastDataFromStream converts the raw text; text that does not convert throws
                    // FormatException or InvalidCastException out of this method, since only
                    // WebException is caught.
                    var data = CastDataFromStream<TReturnData>(response.GetResponseStream().GetStringFromStream());

                    return new ShoperApiResponse<TReturnData>(
                        response.StatusCode,
                        response.StatusDescription,
                        "",
                        data,
                        _request,
                        body,
                        StreamExtensions.CurrentStreamData);
                }
            }
            catch (WebException e)
            {
                var response = (HttpWebResponse)e.Response;

                CheckLimit(response);
                if (response == null)
                {
                    // Same as the JSON variant, except that failed calls carry
                    // default(TReturnData), for example 0 or false, instead of null.
                    return new ShoperApiResponse<TReturnData>(0, e.Status.ToString(), e.Message, default(TReturnData), _request, body, null);
                }

                IRequestError error = null;

                try
                {
                    error = DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                return new ShoperApiResponse<TReturnData>(
                    response.StatusCode,
                    response.StatusDescription,
                    error == null ? "" : error.ErrorDescription,
                    default(TReturnData),
                    _request,
                    body,
                    StreamExtensions.CurrentStreamData);
            }
        }

        /// <summary>
        /// Gets bulk response.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <returns>The response from server.</returns>
        public IShoperBulkApiResponse GetResponse(string body)
        {
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    CheckLimit(response);

                    // Only the status code is kept; the body of a successful reply is not read.
                    return new ShoperBulkApiResponse(response.StatusCode);
                }
            }
            catch (WebException e)
            {
                // When e.Response is null, CheckLimit sleeps, the call on the null response inside
                // the try throws and is swallowed, and the ?? below yields status 0.
                var response = (HttpWebResponse)e.Response;
                CheckLimit(response);

                try
                {
                    // The parsed error is discarded; this call only puts the error body into
                    // CurrentStreamData.
                    DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                return new ShoperBulkApiResponse(response?.StatusCode ?? 0);
            }
        }

        /// <summary>
        /// Gets bulk plain response.
        /// </summary>
        /// <returns>
        /// The response from server.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">_request</exception>
        public IShoperBulkPostApiResponse GetPostResponse()
        {
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    CheckLimit(response);

                    // Same flow as GetResponse, returning only the status code.
                    return new ShoperBulkPostApiResponse(response.StatusCode);
                }
            }
            catch (WebException e)
            {
                var response = (HttpWebResponse)e.Response;
                CheckLimit(response);

                try
                {
                    DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                return new ShoperBulkPostApiResponse(response?.StatusCode ?? 0);
            }
        }

        /// <summary>
        /// Throttles by sleeping the calling thread for 1.5 s when there is no reply, or when the
        /// call counter header has reached the limit header. A missing header counts as 0, so a
        /// reply with neither header gives 0 &gt;= 0 and also pauses. For example, calls 9 with
        /// limit 10 go on at once, while calls 10 with limit 10 wait. A header value that is not an
        /// integer skips the pause.
        /// </summary>
        private void CheckLimit(HttpWebResponse response)
        {
            if (response == null)
            {
                Thread.Sleep(1500);
                return;
            }

            string current = response.GetResponseHeader(@"X-Shop-Api-Calls");
            string limit = response.GetResponseHeader(@"X-Shop-Api-Limit");

            if (int.TryParse(string.IsNullOrEmpty(current) ? "0" : current, out int currentCalls))
            {
                if (int.TryParse(string.IsNullOrEmpty(limit) ? "0" : limit, out int callLimit))
                {
                    if (currentCalls >= callLimit)
                    {
                        Thread.Sleep(1500);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps any Json.NET failure in a JsonReaderException whose message holds the original
        /// exception text, a blank line, a label and then the raw body, so the caller sees what the
        /// server actually sent.
        /// </summary>
        private TStreamData DeserializeDataFromStream<TStreamData>(string jsonStr) where TStreamData : class
        {
            TStreamData jsonResponse = null;

            try
            {
                jsonResponse = JsonConvert.DeserializeObject<TStreamData>(jsonStr);
            }
            catch (Exception e)
            {
                var expStr = e.ToString();

                expStr = expStr + Environment.NewLine + Environment.NewLine + "Odpowiedź:" + Environment.NewLine + jsonStr;

                throw new JsonReaderException(expStr);
            }

            return jsonResponse;
        }

        /// <summary>
        /// Behaves exactly like DeserializeDataFromStream; only the bulk POST path calls this copy.
        /// </summary>
        private TStreamData DeserializeDataFromStreamBody<TStreamData>(string jsonStr) where TStreamData : class
        {
            TStreamData jsonResponse = null;
            try
            {
                jsonResponse = JsonConvert.DeserializeObject<TStreamData>(jsonStr);
            }
            catch (Exception e)
            {
                var expStr = e.ToString();
                expStr = expStr + Environment.NewLine + Environment.NewLine + "Odpowiedź:" + Environment.NewLine + jsonStr;

                throw new JsonReaderException(expStr);
            }

            return jsonResponse;
        }

        /// <summary>
        /// Converts raw response text with Convert.ChangeType, which uses the current culture. For
        /// bool, an integer body is mapped by value first. A non-integer body falls through to the
        /// general conversion, where "true" or "false" parse in any letter case and any other text
        /// throws FormatException.
        /// </summary>
        private TStreamData CastDataFromStream<TStreamData>(string valueToCast)
        {
            if (typeof(TStreamData) == typeof(bool) || typeof(TStreamData) == typeof(bool?))
            {
                if (int.TryParse(valueToCast, out int responseIntegerValue))
                {
                    // For example, body "2" gives true, while "0" or "-1" gives false.
                    return (TStreamData)Convert.ChangeType(responseIntegerValue >= 1, typeof(TStreamData));
                }
            }

            return (TStreamData)Convert.ChangeType(valueToCast, typeof(TStreamData));
        }

        /// <summary>
        /// Assigns the access token.
        /// </summary>
        /// <param name="token">The token.</param>
        public void AssignAccessToken(IToken token)
        {
            if (token == null)
            {
                throw new ArgumentNullException(nameof(token));
            }

            // Prepare reads Token only while building the request, so a token assigned after
            // Prepare does not reach the current request.
            Token = token;
        }

        /// <summary>
        /// Przygotowuje żądanie REST.
        /// </summary>
        public void Prepare()
        {
            // Runs the subclass's CreateWebRequest, which may rewrite RequestUri from Payload or
            // write the body. Call Prepare once: each further call appends the payload to the
            // address again.
            _request = CreateWebRequest();
            _request.ProtocolVersion = HttpVersion.Version11;
            if (Token != null)
            {
                // With no token the request goes out without an Authorization header, as the token
                // request in GetNewToken does.
                _request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + Token.AccessToken);
            }

            _request.UserAgent = "BRAREVEL Synchronizator/1.0";
        }

        /// <summary>
        /// Uzyskuje silnik żądania.
        /// </summary>
        /// <returns>Silnik żądania HTTP.</returns>
        protected virtual HttpWebRequest CreateWebRequest()
        {
            // WebRequest.Create returns an HttpWebRequest for http and https addresses; for other
            // schemes this cast throws InvalidCastException.
            var request = (HttpWebRequest)WebRequest.Create(RequestUri);
            request.ProtocolVersion = HttpVersion.Version11;
            return request;
        }

        /// <summary>
        /// Dodaje parametr do zapytania z warunkiem włączenia.
        /// </summary>
        /// <typeparam name="T">Typ param</typeparam>
        /// <param name="key">Klucz.</param>
        /// <param name="value">Wartość.</param>
        /// <param name="condition">Warunek włączenia.</param>
        public void AddParam<T>(string key, T value, Func<T, bool> condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException(nameof(condition));
            }

            // The condition sees the value itself; for example, AddParam("limit", 0, v => v > 0)
            // adds nothing.
            if (condition(value))
            {
                AddParam(key, value);
            }
        }

        /// <summary>
        /// Dodaje parametr do zapytania.
        /// </summary>
        /// <typeparam name="T">Typ param</typeparam>
        /// <param name="key">Klucz.</param>
        /// <param name="value">Wartość.</param>
        public void AddParam<T>(string key, T value)
        {
            // NameValueCollection.Add keeps repeated keys by joining their values with a comma
            // under one key. ToString uses the current culture, so 1.5 may become "1,5", and a
            // null reference value throws NullReferenceException.
            Payload.Add(key, value.ToString());
        }

        /// <summary>
        /// Bulk result
        /// </summary>
        /// <typeparam name="TReturnData">Expected return</typeparam>
        /// <returns>The response from server</returns>
        /// <exception cref="System.ArgumentNullException">_request</exception>
        public IShoperBulkApiResponse<TReturnData> GetBulkResponseJsonSerialized<TReturnData>()
            where TReturnData : class
        {
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    CheckLimit(response);
                    var data = DeserializeDataFromStream<TReturnData>(response.GetResponseStream().GetStringFromStream());

                    // Only the status code and the data are kept; no status text, error message or
                    // raw body.
                    return new ShoperBulkApiResponse<TReturnData>(response.StatusCode, data);
                }
            }
            catch (WebException e)
            {
                var response = (HttpWebResponse)e.Response;
                CheckLimit(response);

                try
                {
                    DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                // Failed calls return default data, which is null because TReturnData is
                // constrained to a class.
                return new ShoperBulkApiResponse<TReturnData>(response?.StatusCode ?? 0, default(TReturnData));
            }
        }

        /// <summary>
        /// Adds the body.
        /// </summary>
        /// <param name="data">The data.</param>
        public void AddBody(string data)
        {
            // _request must already exist, which means Prepare was called, or this throws
            // NullReferenceException; disposing the writer also closes the request stream.
            using (var streamWriter = new StreamWriter(_request.GetRequestStream()))
            {
                streamWriter.Write(data);
            }
        }

        /// <summary>
        /// Bulk result
        /// </summary>
        /// <typeparam name="TReturnData">Expected return</typeparam>
        /// <returns>The response from server</returns>
        /// <exception cref="System.ArgumentNullException">_request</exception>
        public IShoperBulkPostApiResponse<TReturnData> GetBulkPostResponseJsonSerialized<TReturnData>()
            where TReturnData : class
        {
            if (_request == null)
            {
                throw new ArgumentNullException(nameof(_request));
            }

            _request.ProtocolVersion = HttpVersion.Version11;

            try
            {
                using (var response = (HttpWebResponse)_request.GetResponse())
                {
                    CheckLimit(response);
                    // This path uses the Body copy of the deserializer, with the same failure
                    // behaviour.
                    var data = DeserializeDataFromStreamBody<TReturnData>(response.GetResponseStream().GetStringFromStream());

                    return new ShoperBulkPostApiResponse<TReturnData>(response.StatusCode, data);
                }
            }
            catch (WebException e)
            {
                var response = (HttpWebResponse)e.Response;
                CheckLimit(response);

                try
                {
                    DeserializeDataFromStream<RequestError>(response.GetResponseStream().GetStringFromStream());
                }
                catch
                {
                }

                return new ShoperBulkPostApiResponse<TReturnData>(response?.StatusCode ?? 0, default(TReturnData));
            }
        }
    }
}
