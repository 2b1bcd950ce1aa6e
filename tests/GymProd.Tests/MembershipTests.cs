/*
 * Checks the membership endpoint, which turns a plan and base rate in the route into a plan label,
 * fee and reminder. It also checks that the Swagger document lists the routes. The theory rows
 * show that plan matching ignores case and that the fee equals the given base rate.
 */
using System.Net.Http.Json;
using GymProd.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GymProd.Tests
{
    public class MembershipTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly HttpClient _client;

        public MembershipTests(WebApplicationFactory<Program> factory)
        {
            _client = factory.CreateClient();
        }

        [Theory]
        [InlineData("daily", 5, "Daily Plan", "Your daily pass expires today!")]
        [InlineData("weekly", 12.5, "Weekly Plan", "Your weekly pass expires today!")]
        [InlineData("MONTHLY", 40, "Monthly Plan", "Your monthly pass expires today!")]
        [InlineData("Annual", 300, "Annual Plan", "Your annual pass expires today!")]
        public async Task EachPlanGivesItsNameFeeAndReminder(string plan, decimal baseRate, string name, string reminder)
        {
            // The rate is formatted into the path, so 12.5 travels as text and must come back
            // unchanged as Fee.
            var membership = await _client.GetFromJsonAsync<Membership>($"api/Membership/{plan}/{baseRate}");

            Assert.Equal(name, membership!.Plan);
            Assert.Equal(baseRate, membership.Fee);
            Assert.Equal(reminder, membership.Reminder);
        }

        [Fact]
        public async Task UnknownPlanIsRefused()
        {
            // "yearly" matches no plan; only a non-success status is required, not a particular
            // code.
            var response = await _client.GetAsync("api/Membership/yearly/10");

            Assert.False(response.IsSuccessStatusCode);
        }

        [Fact]
        public async Task SwaggerDocumentListsTheRoutes()
        {
            var document = await _client.GetStringAsync("swagger/v1/swagger.json");

            // The space after the colon assumes the JSON is written indented.
            Assert.Contains("\"title\": \"Gym API\"", document);
            Assert.Contains("/api/Client/all", document);
            Assert.Contains("/api/Membership/{plan}/{baseRate}", document);
        }
    }
}
