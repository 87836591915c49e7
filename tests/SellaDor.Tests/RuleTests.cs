/*
 * Checks the library rules the jobs depend on, one group per xunit fact. The rules covered are
 * open-generic interface matching, which request an API set reports as current, two JSON
 * converters, and reading and writing an entity's key. The nested types give the converter and the
 * metadata factory the record shapes these facts need. Only the request fact starts a server,
 * through TestShop, and disposes it when the fact ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

using SellaDor.Extensions;
using SellaDor.Infrastructure.EntityHelpers;
using SellaDor.JsonConverters;

using Xunit;

namespace SellaDor.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, each group in one test.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Sends "map" through ArrayToDictionaryConverter, so a fact can feed it an empty array, an
        /// object, null or a non-empty array.
        /// </summary>
        public class MapRecord
        {
            [JsonProperty("map")]
            [JsonConverter(typeof(ArrayToDictionaryConverter))]
            public IDictionary<string, int> Map { get; set; }
        }

        /// <summary>
        /// Has no [Key] property, so asking for its key getter should throw.
        /// </summary>
        public class NoKey
        {
            public int Id { get; set; }
        }

        /// <summary>
        /// Has two [Key] properties, which the factory refuses with InvalidOperationException.
        /// </summary>
        public class TwoKeys
        {
            [Key]
            public int First { get; set; }

            [Key]
            public int Second { get; set; }
        }

        [Fact]
        public void IsA_MatchesAnOpenGenericInterfaceThatTheTypeImplements()
        {
            Assert.True(typeof(Dictionary<string, int>).IsA(typeof(IDictionary<,>)));
            Assert.False(typeof(List<int>).IsA(typeof(IDictionary<,>)));
        }

        [Fact]
        public void ApiSetCurrent_IsTheRequestOfTheCallJustMade()
        {
            // The using block disposes the server even when an assertion fails.
            using (var shop = TestShop.Start())
            {
                // Uses the credentials TestShop passes to its server.
                shop.GetNewToken("example", "secret");
                int id = shop.Producers.Insert(new Producer { Name = "Acme" }).ResponseData;
                Assert.Equal("POST", shop.Producers._CURRENT.Method);

                shop.Producers.Get(id);
                Assert.Equal("GET", shop.Producers._CURRENT.Method);
                // Only the path end is compared, because the base URL carries a random port.
                Assert.EndsWith($"/webapi/rest/producers/{id}", shop.Producers._CURRENT.RequestUri.AbsolutePath);
            }
        }

        [Fact]
        public void ArrayToDictionaryConverter_ReadsAnEmptyArrayAnObjectAndNull()
        {
            var empty = JsonConvert.DeserializeObject<MapRecord>("{\"map\":[]}").Map;
            Assert.IsType<Dictionary<string, int>>(empty);
            Assert.Empty(empty);

            var map = JsonConvert.DeserializeObject<MapRecord>("{\"map\":{\"a\":1,\"b\":2}}").Map;
            Assert.Equal(new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 }, map);

            Assert.Null(JsonConvert.DeserializeObject<MapRecord>("{\"map\":null}").Map);
            // A non-empty array throws, so only an empty array reads as an empty map.
            Assert.Throws<NotSupportedException>(() => JsonConvert.DeserializeObject<MapRecord>("{\"map\":[1]}"));
        }

        [Fact]
        public void BooleanJsonConverter_AsRestContextInstallsIt_WritesNumbersAndReadsNumbersAndWords()
        {
            // Runs RestContext's static constructor, so its global JSON setup is in place before
            // the default JsonConvert calls below.
            RuntimeHelpers.RunClassConstructor(typeof(RestContext).TypeHandle);
            Assert.Equal("[1,0]", JsonConvert.SerializeObject(new[] { true, false }));
            // 1, the literal true and the string "true" all read as true, and 0 reads as false.
            Assert.Equal(new[] { true, false, true, true }, JsonConvert.DeserializeObject<bool[]>("[1,0,true,\"true\"]"));
            Assert.Equal(new bool?[] { null, true }, JsonConvert.DeserializeObject<bool?[]>("[null,1]"));
        }

        [Fact]
        public void EntityMetadataFactory_ReadsAndWritesTheOneKey_AndRefusesOtherShapes()
        {
            var producer = new Producer { ProducerId = 3 };
            // The setter overwrites 3 with 7, and the getter then reads that 7 back.
            EntityMetadataFactory.GetKeySetter<Producer>()(producer, 7);
            Assert.Equal(7, producer.ProducerId);
            Assert.Equal(7, EntityMetadataFactory.GetKeyGetter<Producer>()(producer));

            Assert.Throws<Exception>(() => EntityMetadataFactory.GetKeyGetter<NoKey>());
            Assert.Throws<InvalidOperationException>(() => EntityMetadataFactory.GetKeyGetter<TwoKeys>());
            // ToString is not a property accessor, so no property can be found for it.
            Assert.Throws<Exception>(() => EntityMetadataFactory.GetPropertyFromMethod(typeof(Producer).GetMethod("ToString")));

            var readOnlyKey = typeof(ReadOnlyKeyProducer).GetProperty(nameof(ReadOnlyKeyProducer.ProducerId));
            // A get-only key still maps from its getter back to its PropertyInfo.
            Assert.Equal(readOnlyKey, EntityMetadataFactory.GetPropertyFromMethod(readOnlyKey.GetGetMethod()));
        }
    }
}
