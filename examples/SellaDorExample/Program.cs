// A caller of SellaDor: gets a token, then inserts, gets, lists, updates, bulk-reads and deletes
// producers. Usage: dotnet run --project examples/SellaDorExample -- [shop URL] [client id] [secret]
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Newtonsoft.Json;

using SellaDor;
using SellaDor.Infrastructure.ApiSets;
using SellaDor.Infrastructure.Attributes;

namespace SellaDorExample
{
    /// <summary>
    /// The JSON names match what ShopServer keeps, where the id field of producers is producer_id,
    /// so ProducerId reads back the id the server gave.
    /// </summary>
    public class Producer
    {
        /// <summary>
        /// The tests delete a producer by passing a record with only this key set.
        /// </summary>
        [Key]
        [JsonProperty("producer_id")]
        public int ProducerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }
    }

    public class ShopContext : RestContext
    {
        public ShopContext(string shopUri)
            : base(shopUri)
        {
        }

        /// <summary>
        /// The path is relative to the shop URI; ShopServer keeps everything under
        /// webapi/rest/producers in one table named producers.
        /// </summary>
        [ApiResource("webapi/rest/producers")]
        public ApiSet<Producer> Producers { get; set; }

        [ApiResource("webapi/rest/bulk")]
        public ApiSet<object> Bulk { get; set; }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no arguments this talks to a ShopServer started with its own default prefix.
            var shop = new ShopContext(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");

            // The token must come first: without one, each call throws Brak autentykacji. before
            // sending anything. The fallback pair is the one ShopServer accepts by default.
            var token = shop.GetNewToken(args.Length > 1 ? args[1] : "example", args.Length > 2 ? args[2] : "secret");
            // StatusCode is 0 when no reply came at all, such as when nothing listens at the URL.
            Console.WriteLine($"Token: {(int)token.StatusCode} {(token.Success ? "received" : token.ErrorMessage)}");
            if (!token.Success)
            {
                return 1;
            }

            // Insert gives the new id; ShopServer numbers each table from 1, so a fresh server
            // gives 1 and 2 here.
            int first = shop.Producers.Insert(new Producer { Name = "Acme & Sons", Active = true }).ResponseData;
            int second = shop.Producers.Insert(new Producer { Name = "Globex", Active = false }).ResponseData;
            Console.WriteLine($"Inserted producers {first} and {second}");

            var producer = shop.Producers.Get(first);
            Console.WriteLine($"Get {first}: {(int)producer.StatusCode} {producer.ResponseData.Name}, active {producer.ResponseData.Active}");

            var active = shop.Producers.GetList(limit: 10, filters: JsonConvert.SerializeObject(new { active = true }));
            Console.WriteLine($"Active producers: {active.ResponseData.Count}: {string.Join(", ", active.ResponseData.List.Select(n => n.Name))}");

            producer.ResponseData.Name = "Acme & Daughters";
            var updated = shop.Producers.Update(producer.ResponseData);
            // Update gives true when the server answers 1; the name is then read back with a
            // second Get.
            Console.WriteLine($"Update {first}: {updated.ResponseData}, now {shop.Producers.Get(first).ResponseData.Name}");

            // Each sub-request has an id that comes back on its item, a path and a method; the
            // items return in the order sent.
            var bulk = shop.Bulk.GetBulkProducers(JsonConvert.SerializeObject(new[]
            {
                new { id = "first", path = $"/webapi/rest/producers/{first}", method = "GET" },
                new { id = "second", path = $"/webapi/rest/producers/{second}", method = "GET" }
            }));
            foreach (var item in bulk.ResponseData.Items)
            {
                // For an error body there is no name field, so an empty name is printed.
                Console.WriteLine($"Bulk {item.Id}: {item.Code} {item.Body["name"]}");
            }

            var deleted = shop.Producers.Delete(second);
            Console.WriteLine($"Delete {second}: {(int)deleted.StatusCode}");

            // The deleted id now gives 404, and ErrorMessage carries the server's
            // error_description, No record 2 in producers. on a fresh server.
            var missing = shop.Producers.Get(second);
            Console.WriteLine($"Get {second} again: {(int)missing.StatusCode} {missing.ErrorMessage}");
            // Only a failed token request makes the exit code 1.
            return 0;
        }
    }
}
