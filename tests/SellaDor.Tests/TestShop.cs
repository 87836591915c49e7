using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Sockets;

using Newtonsoft.Json;

using SellaDor.Infrastructure.ApiSetMethods;
using SellaDor.Infrastructure.ApiSets;
using SellaDor.Infrastructure.Attributes;

using ShoperServer;

using Xunit;

// The client keeps the last reply body in static state, so tests that call a server run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SellaDor.Tests
{
    public class Producer
    {
        [Key]
        [JsonProperty("producer_id")]
        public int ProducerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }
    }

    /// <summary>
    /// A record whose key has no public setter.
    /// </summary>
    public class ReadOnlyKeyProducer
    {
        public ReadOnlyKeyProducer(int producerId)
        {
            ProducerId = producerId;
        }

        [Key]
        public int ProducerId { get; }
    }

    /// <summary>
    /// A context as a caller declares it, on a stand-in shop started on a free loopback port.
    /// </summary>
    public class TestShop : RestContext, IDisposable
    {
        private readonly ShopServer _server;

        private TestShop(string url, int limit)
            : base(url)
        {
            _server = new ShopServer(url, "example", "secret", limit);
            _server.Start();
        }

        public static TestShop Start(int limit = 1000)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new TestShop($"http://127.0.0.1:{port}/", limit);
        }

        [ApiResource("webapi/rest/producers")]
        public ApiSet<Producer> Producers { get; set; }

        [ApiResource("webapi/rest/bulk")]
        public ApiSet<object> Bulk { get; set; }

        public ApiDeleteMethod ProducerDeleteMethod()
        {
            return new ApiDeleteMethod("webapi/rest/producers", (resource, type) => GetNewRequest(resource, type, true));
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }
}
