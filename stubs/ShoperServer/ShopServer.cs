// Stand-in for the shop's REST server (webapi/rest/...), which can't be had here. It keeps each
// resource as an in-memory table of JSON records and answers what SellaDor sends: the token, get,
// list, insert, update, delete and bulk calls, with the rate-limit headers on every reply. Its JSON
// is written with System.Text.Json, which the Json.NET settings SellaDor installs don't touch.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace ShoperServer
{
    public class ShopServer : IDisposable
    {
        private const string ApiRoot = "/webapi/rest/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly int _limit;
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly Dictionary<string, Table> _tables = new Dictionary<string, Table>();
        private double _bucket;
        private DateTime _bucketTime = DateTime.UtcNow;

        private class Table
        {
            public int LastId;
            public readonly SortedDictionary<int, JsonObject> Records = new SortedDictionary<int, JsonObject>();
        }

        /// <param name="url">Prefix to listen on, such as http://127.0.0.1:5080/.</param>
        /// <param name="clientId">The client id that gets a token.</param>
        /// <param name="clientSecret">The secret that goes with it.</param>
        /// <param name="limit">Size of the rate-limit bucket, which leaks two calls a second.</param>
        public ShopServer(string url, string clientId, string clientSecret, int limit)
        {
            _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            _clientId = clientId;
            _clientSecret = clientSecret;
            _limit = limit;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                // One call at a time, so the tables and the bucket need no other guard.
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            int code;
            JsonNode reply;
            try
            {
                (code, reply) = Route(request.HttpMethod, request.Url.AbsolutePath,
                                      HttpUtility.ParseQueryString(request.Url.Query), body,
                                      request.Headers["Authorization"]);
            }
            catch (JsonException e)
            {
                (code, reply) = Error(400, "invalid_request", e.Message);
            }

            var response = context.Response;
            response.StatusCode = code;
            response.ContentType = "application/json";
            response.Headers["X-Shop-Api-Calls"] = Fill().ToString();
            response.Headers["X-Shop-Api-Limit"] = _limit.ToString();
            var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Adds this call to the bucket after letting out two calls for every second since the last
        /// one; returns the calls in it.
        /// </summary>
        private int Fill()
        {
            var now = DateTime.UtcNow;
            _bucket = Math.Min(_limit, Math.Max(0, _bucket - (now - _bucketTime).TotalSeconds * 2) + 1);
            _bucketTime = now;
            return (int)Math.Ceiling(_bucket);
        }

        private (int, JsonNode) Route(string method, string path, NameValueCollection query, string body, string authorization)
        {
            if (!path.StartsWith(ApiRoot))
            {
                return Error(404, "not_found", "No such path: " + path);
            }

            string resource = path.Substring(ApiRoot.Length).Trim('/');
            if (resource == "auth" && method == "POST")
            {
                return Authorize(HttpUtility.ParseQueryString(body));
            }

            // A token stays good for as long as this server runs: expires_in is sent but never
            // checked, whereas the shop's server refuses a token once it has expired.
            if (authorization == null || !authorization.StartsWith("Bearer ") || !_tokens.Contains(authorization.Substring(7)))
            {
                return Error(401, "unauthorized_client", "A valid bearer token is required.");
            }

            return resource == "bulk" && method == "POST" ? Bulk(body) : Call(method, resource, query, body);
        }

        private (int, JsonNode) Authorize(NameValueCollection form)
        {
            if (form["client_id"] != _clientId || form["client_secret"] != _clientSecret)
            {
                return Error(401, "unauthorized_client", "The client id or secret is wrong.");
            }

            string token = NewSecret();
            _tokens.Add(token);
            return (200, new JsonObject
            {
                ["access_token"] = token,
                ["expires_in"] = 3600,
                ["token_type"] = "bearer",
                ["refresh_token"] = NewSecret()
            });
        }

        private static string NewSecret()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
        }

        /// <summary>
        /// Runs one call on a resource: "producers" or "producers/3".
        /// </summary>
        private (int, JsonNode) Call(string method, string resource, NameValueCollection query, string body)
        {
            string[] parts = resource.Split('/');
            int id = 0;
            if (parts[0] == "" || parts.Length > 2 || parts.Length == 2 && !int.TryParse(parts[1], out id))
            {
                return Error(404, "not_found", "No such resource: " + resource);
            }

            string name = parts[0];
            string idField = IdField(name);
            // Any resource name gets a new empty table on first use, where the shop's server
            // answers only for the resources it has.
            if (!_tables.TryGetValue(name, out Table table))
            {
                _tables[name] = table = new Table();
            }

            bool byId = parts.Length == 2;
            bool found = byId && table.Records.ContainsKey(id);
            string missing = $"No record {id} in {name}.";

            switch (method)
            {
                case "GET" when !byId:
                    return (200, List(table, query));
                case "GET":
                    return found ? (200, table.Records[id].DeepClone()) : Error(404, "not_found", missing);
                case "POST" when !byId:
                    // Any JSON object is stored as sent, with no check of its fields, where the
                    // shop's server checks them against the resource.
                    JsonObject record = ParseRecord(body);
                    record[idField] = ++table.LastId;
                    table.Records[table.LastId] = record;
                    return (200, JsonValue.Create(table.LastId));
                case "PUT" when found:
                    JsonObject stored = table.Records[id];
                    foreach (var field in ParseRecord(body).Where(n => n.Key != idField))
                    {
                        stored[field.Key] = field.Value?.DeepClone();
                    }
                    return (200, JsonValue.Create(1));
                case "DELETE" when found:
                    table.Records.Remove(id);
                    return (200, JsonValue.Create(1));
                case "PUT":
                case "DELETE":
                    return Error(404, "not_found", missing);
                default:
                    return Error(400, "invalid_request", $"{method} is not allowed on {resource}.");
            }
        }

        /// <summary>
        /// The id field is the resource in the singular plus _id: producers gives producer_id,
        /// categories gives category_id.
        /// </summary>
        private static string IdField(string resource)
        {
            string singular = resource.EndsWith("ies") ? resource.Substring(0, resource.Length - 3) + "y"
                            : resource.EndsWith("s") ? resource.Substring(0, resource.Length - 1)
                            : resource;
            return singular + "_id";
        }

        private static JsonObject ParseRecord(string body)
        {
            return JsonNode.Parse(body) as JsonObject ?? throw new JsonException("The body is not a JSON object.");
        }

        /// <summary>
        /// One page of the records that pass the filters, in the given order. Offset, where given,
        /// wins over page.
        /// </summary>
        private static JsonObject List(Table table, NameValueCollection query)
        {
            IEnumerable<JsonObject> records = table.Records.Values;

            if (!string.IsNullOrEmpty(query["filters"]))
            {
                var filters = JsonNode.Parse(query["filters"]) as JsonObject ?? throw new JsonException("filters is not a JSON object.");
                foreach (var filter in filters)
                {
                    string wanted = Text(filter.Value);
                    records = records.Where(n => Text(n[filter.Key]) == wanted);
                }
            }

            if (!string.IsNullOrWhiteSpace(query["order"]))
            {
                string[] order = query["order"].Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var comparer = Comparer<JsonNode>.Create(Compare);
                records = order.Length > 1 && order[1].Equals("desc", StringComparison.OrdinalIgnoreCase)
                              ? records.OrderByDescending(n => n[order[0]], comparer)
                              : records.OrderBy(n => n[order[0]], comparer);
            }

            var all = records.ToList();
            int limit = int.TryParse(query["limit"], out int l) && l > 0 ? l : 10;
            int page, skip;
            if (int.TryParse(query["offset"], out int offset) && offset >= 0)
            {
                skip = offset;
                page = offset / limit + 1;
            }
            else
            {
                page = int.TryParse(query["page"], out int p) && p > 0 ? p : 1;
                skip = (page - 1) * limit;
            }

            return new JsonObject
            {
                ["count"] = all.Count,
                ["pages"] = (all.Count + limit - 1) / limit,
                ["page"] = page,
                ["list"] = new JsonArray(all.Skip(skip).Take(limit).Select(n => n.DeepClone()).ToArray())
            };
        }

        /// <summary>
        /// A value as text: a string as it is, anything else as its JSON, so 1 and true differ.
        /// </summary>
        private static string Text(JsonNode node)
        {
            return node is JsonValue value && value.TryGetValue(out string text) ? text : node?.ToJsonString();
        }

        /// <summary>
        /// Numbers compare as numbers, everything else as text.
        /// </summary>
        private static int Compare(JsonNode a, JsonNode b)
        {
            string x = Text(a), y = Text(b);
            return decimal.TryParse(x, out decimal m) && decimal.TryParse(y, out decimal n)
                       ? m.CompareTo(n)
                       : string.CompareOrdinal(x, y);
        }

        /// <summary>
        /// Runs each sub-request of the array in order, as if it came alone.
        /// </summary>
        private (int, JsonNode) Bulk(string body)
        {
            var calls = JsonNode.Parse(body) as JsonArray ?? throw new JsonException("The body is not a JSON array.");
            var items = new JsonArray();
            bool errors = false;

            foreach (var call in calls)
            {
                string path = "/" + ((string)call?["path"] ?? "").TrimStart('/');
                string method = ((string)call?["method"] ?? "GET").ToUpperInvariant();
                var query = new NameValueCollection();
                if (call?["params"] is JsonObject parameters)
                {
                    foreach (var parameter in parameters)
                    {
                        query[parameter.Key] = Text(parameter.Value);
                    }
                }

                int code;
                JsonNode reply;
                try
                {
                    (code, reply) = path.StartsWith(ApiRoot)
                                        ? Call(method, path.Substring(ApiRoot.Length).Trim('/'), query, call?["body"]?.ToJsonString() ?? "")
                                        : Error(404, "not_found", "No such path: " + path);
                }
                catch (JsonException e)
                {
                    (code, reply) = Error(400, "invalid_request", e.Message);
                }

                errors |= code >= 400;
                items.Add(new JsonObject { ["id"] = call?["id"]?.DeepClone(), ["code"] = code, ["body"] = reply });
            }

            return (200, new JsonObject { ["errors"] = errors, ["items"] = items });
        }

        private static (int, JsonNode) Error(int code, string error, string description)
        {
            return (code, new JsonObject { ["error"] = error, ["error_description"] = description });
        }
    }
}
