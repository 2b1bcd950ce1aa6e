/*
 * Exercises the client endpoints through an in-memory test server, checking response text and
 * status codes. The helpers add a client, read the full list and send deletes. Add gives each
 * client a random GUID name, because the add response text carries no id and the record must be
 * found again in the shared list. Each test deletes the clients it created at its end.
 */
using System.Net;
using System.Net.Http.Json;
using GymProd.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GymProd.Tests
{
    // Runs against the MariaDB database that src/schema.sql creates; each test deletes what it adds.
    public class ClientTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test gets its own
        /// client, while the factory is shared across the class.
        /// </summary>
        private readonly HttpClient _client;

        public ClientTests(WebApplicationFactory<Program> factory)
        {
            _client = factory.CreateClient();
        }

        /// <summary>
        /// Posts the client and requires the exact success text. It then reloads every client and
        /// picks the one with the generated name; Single throws if zero or several records match.
        /// </summary>
        private async Task<Client> Add(string planType)
        {
            var client = new Client { Name = Guid.NewGuid().ToString(), Email = "a@example.org", Phone = "555-0100", PlanType = planType, BaseRate = 40, Balance = 10 };
            var response = await _client.PostAsJsonAsync("api/Client/add", client);
            Assert.Equal("Client added successfully", await response.Content.ReadAsStringAsync());
            return (await All()).Single(c => c.Name == client.Name);
        }

        /// <summary>
        /// The null-forgiving operator assumes the list endpoint always returns a JSON array.
        /// </summary>
        private async Task<List<Client>> All() => (await _client.GetFromJsonAsync<List<Client>>("api/Client/all"))!;

        /// <summary>
        /// The id travels in the route and the client in the body, so a request is built by hand to
        /// carry a body with DELETE.
        /// </summary>
        private Task<HttpResponseMessage> Delete(int id, Client client) =>
            _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"api/Client/Delete/{id}") { Content = JsonContent.Create(client) });

        [Fact]
        public async Task AddedClientsAreListedWithTheirFields()
        {
            var first = await Add("monthly");
            var second = await Add("daily");

            Assert.True(first.Id > 0 && second.Id != first.Id);
            // One tuple assert compares every field; the m suffixes make the expected rate and
            // balance decimals.
            Assert.Equal(("a@example.org", "555-0100", "monthly", 40m, 10m), (first.Email, first.Phone, first.PlanType, first.BaseRate, first.Balance));
            Assert.Equal("daily", second.PlanType);

            await Delete(first.Id, first);
            await Delete(second.Id, second);
        }

        [Fact]
        public async Task EditChangesTheClientAndRefusesWrongIds()
        {
            var client = await Add("weekly");
            client.Phone = "555-0199";
            client.PlanType = "annual";
            client.Balance = 0;

            var response = await _client.PutAsJsonAsync($"api/Client/Edit/{client.Id}", client);
            Assert.Equal("client updated successfully", await response.Content.ReadAsStringAsync());
            var edited = (await All()).Single(c => c.Id == client.Id);
            Assert.Equal(("555-0199", "annual", 0m), (edited.Phone, edited.PlanType, edited.Balance));

            // The route id is one past the id in the body, and this mismatch gives 400 with
            // "Invalid ClientId".
            response = await _client.PutAsJsonAsync($"api/Client/Edit/{client.Id + 1}", client);
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("Invalid ClientId", await response.Content.ReadAsStringAsync());

            // Route and body agree on int.MaxValue, so the mismatch check passes and the lookup
            // fails, still with 400.
            response = await _client.PutAsJsonAsync($"api/Client/Edit/{int.MaxValue}", new Client { Id = int.MaxValue });
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("Client Id not Found", await response.Content.ReadAsStringAsync());

            await Delete(client.Id, client);
        }

        [Fact]
        public async Task DeleteRemovesTheClientOnce()
        {
            var client = await Add("annual");

            // A mismatched route id is refused, and the next delete shows that the client was
            // still there.
            Assert.Equal(HttpStatusCode.BadRequest, (await Delete(client.Id + 1, client)).StatusCode);
            Assert.Equal("Client deleted successfully.", await (await Delete(client.Id, client)).Content.ReadAsStringAsync());
            Assert.DoesNotContain(await All(), c => c.Id == client.Id);

            // Deleting the same id a second time gives 404 rather than 400.
            var again = await Delete(client.Id, client);
            Assert.Equal(HttpStatusCode.NotFound, again.StatusCode);
            Assert.Equal("Client not found.", await again.Content.ReadAsStringAsync());
        }
    }
}
