/*
 * Runs each SellaDor job against a fresh test server and checks success, status codes, error text
 * and data. Most tests sign in first through SignedIn. Several then dispose the server part way
 * through, to check that a call with no reply reports status 0 and empty data instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;

using Newtonsoft.Json;

using SellaDor.Infrastructure.Weblayer;

using Xunit;

namespace SellaDor.Tests
{
    /// <summary>
    /// One test a job, through a RestContext subclass against the stand-in shop.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts on empty tables whose ids
        /// count from 1; the GetList test relies on this when it expects id 4.
        /// </summary>
        private readonly TestShop _shop = TestShop.Start();

        public void Dispose()
        {
            _shop.Dispose();
        }

        /// <summary>
        /// Fails the test at once if no token comes back, so later asserts never run
        /// unauthenticated.
        /// </summary>
        private TestShop SignedIn()
        {
            Assert.True(_shop.GetNewToken("example", "secret").Success);
            return _shop;
        }

        [Fact]
        public void Token_RightPairIsAssigned_WrongPairAndMissingOrExpiredTokenAreRefused()
        {
            // A wrong secret gets 401 with error_description as ErrorMessage; Token stays null, so
            // the next call throws before sending.
            var wrong = _shop.GetNewToken("example", "wrong");
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            Assert.Equal("The client id or secret is wrong.", wrong.ErrorMessage);
            Assert.Null(_shop.Token);
            Assert.Equal("Brak autentykacji.", Assert.Throws<Exception>(() => _shop.Producers.Get(1)).Message);

            var right = _shop.GetNewToken("example", "secret");
            Assert.True(right.Success);
            // A successful GetNewToken stores on the context the same Token object it returns.
            Assert.Same(right.ResponseData, _shop.Token);
            Assert.False(string.IsNullOrEmpty(_shop.Token.AccessToken));

            // The server never expires tokens, so the refusal with Token wygasł. comes from the
            // client's own check of ExpiresIn, made before sending.
            _shop.Token = new Token { AccessToken = _shop.Token.AccessToken, ExpiresIn = 0 };
            Assert.Equal("Token wygasł.", Assert.Throws<Exception>(() => _shop.Producers.Get(1)).Message);

            // Once the listener is closed no HTTP reply arrives, so StatusCode is 0, ErrorMessage
            // holds the failure text and ResponseBody is null.
            _shop.Dispose();
            var noReply = _shop.GetNewToken("example", "secret");
            Assert.False(noReply.Success);
            Assert.Equal(0, (int)noReply.StatusCode);
            Assert.False(string.IsNullOrEmpty(noReply.ErrorMessage));
            Assert.Null(noReply.ResponseBody);
        }

        [Fact]
        public void Insert_ThenGet_ReadsTheRecordBack()
        {
            var shop = SignedIn();
            var inserted = shop.Producers.Insert(new Producer { Name = "Acme", Active = true });
            Assert.True(inserted.Success);

            var got = shop.Producers.Get(inserted.ResponseData);
            Assert.True(got.Success);
            Assert.Equal(inserted.ResponseData, got.ResponseData.ProducerId);
            Assert.Equal("Acme", got.ResponseData.Name);
            Assert.True(got.ResponseData.Active);

            shop.Dispose();
            var noReply = shop.Producers.Insert(new Producer { Name = "Globex" });
            Assert.Equal(0, (int)noReply.StatusCode);
            // With no reply, ResponseData is the default int, 0.
            Assert.Equal(0, noReply.ResponseData);
        }

        [Fact]
        public void GetList_PagesThroughTheRecordsThatPassAFilterWithReservedCharacters()
        {
            var shop = SignedIn();
            // The ampersand, plus, space and hash would split or cut a query string if not
            // encoded; the server decodes the query, so a match proves the client encoded the
            // filter.
            const string name = "a&b+c #d";
            foreach (var producerName in new[] { name, "other", name, name })
            {
                shop.Producers.Insert(new Producer { Name = producerName });
            }

            // Ids 1, 3 and 4 match; with limit 2 that gives (3 + 1) / 2 = 2 pages, and page 2
            // skips two records, leaving only id 4.
            var list = shop.Producers.GetList(limit: 2, page: 2, filters: JsonConvert.SerializeObject(new { name }));
            Assert.True(list.Success);
            Assert.Equal(3, list.ResponseData.Count);
            Assert.Equal(2, list.ResponseData.Pages);
            Assert.Equal(2, list.ResponseData.Page);
            Assert.Equal(new[] { 4 }, list.ResponseData.List.Select(n => n.ProducerId));
        }

        [Fact]
        public void Update_ChangesTheRecordAndSendsBooleansAsNumbers()
        {
            var shop = SignedIn();
            int id = shop.Producers.Insert(new Producer { Name = "Acme" }).ResponseData;

            // The server changes each field sent except producer_id and answers 1, which arrives
            // as true.
            var updated = shop.Producers.Update(new Producer { ProducerId = id, Name = "Globex", Active = true });
            Assert.True(updated.Success);
            Assert.True(updated.ResponseData);

            var got = shop.Producers.Get(id);
            Assert.Equal("Globex", got.ResponseData.Name);
            Assert.True(got.ResponseData.Active);
            // The server stores the fields as sent, so the raw body shows the client sent 1 for
            // true, while Active still reads back as true.
            Assert.Contains("\"active\":1", got.ResponseBody);
        }

        [Fact]
        public void Delete_ByIdAndByRecordKey_RemovesTheRecords()
        {
            var shop = SignedIn();
            int first = shop.Producers.Insert(new Producer { Name = "Acme" }).ResponseData;
            int second = shop.Producers.Insert(new Producer { Name = "Globex" }).ResponseData;
            int third = shop.Producers.Insert(new Producer { Name = "Initech" }).ResponseData;

            Assert.True(shop.Producers.Delete(first).Success);
            // The second and third deletions take the id from a record rather than from an int.
            Assert.True(shop.ProducerDeleteMethod().Execute(new Producer { ProducerId = second }).Success);
            Assert.True(shop.ProducerDeleteMethod().Execute(new ReadOnlyKeyProducer(third)).Success);

            Assert.Equal(HttpStatusCode.NotFound, shop.Producers.Get(first).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, shop.Producers.Get(second).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, shop.Producers.Get(third).StatusCode);
            // Deleting an id that is already gone gives 404.
            Assert.Equal(HttpStatusCode.NotFound, shop.Producers.Delete(first).StatusCode);

            shop.Dispose();
            Assert.Equal(0, (int)shop.Producers.Delete(first).StatusCode);
        }

        [Fact]
        public void Get_OfAMissingId_Returns404AndTheServersErrorText()
        {
            var missing = SignedIn().Producers.Get(999);
            Assert.False(missing.Success);
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            // ErrorMessage is the error_description text from the server's error body.
            Assert.Equal("No record 999 in producers.", missing.ErrorMessage);
            Assert.Null(missing.ResponseData);
        }

        [Fact]
        public void Bulk_AnswersEachSubRequestWithItsCodeAndBody()
        {
            var shop = SignedIn();
            int id = shop.Producers.Insert(new Producer { Name = "Acme" }).ResponseData;

            var bulk = shop.Bulk.GetBulkProducers(JsonConvert.SerializeObject(new[]
            {
                new { id = "found", path = $"/webapi/rest/producers/{id}", method = "GET" },
                new { id = "missing", path = "/webapi/rest/producers/999", method = "GET" }
            }));

            Assert.True(bulk.Success);
            // Errors is true because the second sub-request failed, although the bulk call itself
            // succeeds.
            Assert.True(bulk.ResponseData.Errors);
            // Items come back in the order sent, each with the id it was sent with.
            Assert.Equal(new[] { "found", "missing" }, bulk.ResponseData.Items.Select(n => n.Id));
            Assert.Equal(new[] { 200, 404 }, bulk.ResponseData.Items.Select(n => n.Code));
            Assert.Equal("Acme", (string)bulk.ResponseData.Items[0].Body["name"]);
            Assert.Equal("not_found", (string)bulk.ResponseData.Items[1].Body["error"]);

            shop.Dispose();
            // Even an empty array gets no reply once the server is closed: status 0 and null data.
            var noReply = shop.Bulk.GetBulkProducers("[]");
            Assert.Equal(0, (int)noReply.StatusCode);
            Assert.Null(noReply.ResponseData);
        }

        [Fact]
        public void RateLimit_TheCallThatFillsTheBucketPauses()
        {
            // With limit 1 the first reply already reports 1 call of a limit of 1, a full bucket;
            // the token call taking at least 1.4 s shows the pause happens inside GetNewToken.
            using (var shop = TestShop.Start(limit: 1))
            {
                var watch = Stopwatch.StartNew();
                Assert.True(shop.GetNewToken("example", "secret").Success);
                Assert.True(watch.ElapsedMilliseconds >= 1400, $"took {watch.ElapsedMilliseconds} ms");
            }
        }
    }
}
