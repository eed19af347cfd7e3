/*
 * Runs each Gw2WebClient call against a local HTTP server that answers from data.json by exact
 * path and query, so each assertion checks request building and deserialization together. The
 * static constructor starts that server on a free loopback port and points GW2_API_URL at it;
 * RouteManager reads that variable on every Resolve. Any request whose URL is not in the data file
 * gets a 404.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using PelsaVik.GuildWars2.Infrastructure;
using Xunit;

namespace PelsaVik.GuildWars2.Tests
{
    public class Gw2WebClientTests
    {
        private static readonly string ApiUrl;
        private readonly Gw2WebClient _client = new Gw2WebClient(Gw2HttpClient.Instance, new Gw2JsonDeserializer());

        static Gw2WebClientTests()
        {
            // Port 0 asks the OS for a free port. The listener is stopped right away so that the
            // HTTP server can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // A port such as 50123 becomes the loopback URL with that port and a trailing slash,
            // which HttpListener prefixes require.
            ApiUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Gw2ApiStandIn.Program.Start(ApiUrl, Path.Combine(AppContext.BaseDirectory, "data.json"));
            // The variable is set after the server starts. The static constructor finishes before
            // any test runs, so every Resolve in the tests sees it.
            Environment.SetEnvironmentVariable("GW2_API_URL", ApiUrl);
        }

        [Fact]
        public async Task GetsTheBuild()
        {
            Assert.Equal(40217, (await _client.GetBuild()).BuildId);
        }

        [Fact]
        public async Task GetsTheDyeColors()
        {
            var colors = (await _client.GetColorDescriptions("en")).Colors;
            // Dictionary key order is not guaranteed, so the keys are sorted before comparing.
            Assert.Equal(new[] { 10, 11 }, colors.Keys.OrderBy(id => id));
            Assert.Equal("Dawn", colors[11].Name);
            Assert.Equal(new[] { 128, 26, 27 }, colors[11].BaseRgb);
        }

        [Fact]
        public async Task GetsAGuildByIdAndByName()
        {
            var byId = await _client.GetGuild(guildId: "75FD83CF-0C45-4834-BC4C-097F93A487AF");
            var byName = await _client.GetGuild(guildName: "Veterans Of Lions Arch");
            Assert.Equal("Veterans Of Lions Arch", byId.GuildName);
            Assert.Equal("75FD83CF-0C45-4834-BC4C-097F93A487AF", byName.GuildId);
            Assert.Equal("LA", byName.Tag);
        }

        [Fact]
        public async Task GetsTheNameLists()
        {
            var worlds = await _client.GetWorlds("en");
            Assert.Equal(new[] { "Anvil Rock", "Borlis Pass" }, worlds.Select(world => world.Name));
            Assert.Equal(1002, worlds.Last().Id);
            Assert.Equal(17, (await _client.GetMapNames("en")).Last().Id);
            Assert.Equal("Kill the troll", (await _client.GetEventNames("en")).Single(name => name.Id == "B2").Name);
            Assert.Equal("Valley", (await _client.GetObjectiveNames("en")).Single(name => name.Id == 2).Name);
        }

        [Fact]
        public async Task GetsMapData()
        {
            var tyria = (await _client.GetContinentDescriptions("en")).Continents[1];
            Assert.Equal(new[] { 1, 2 }, tyria.Floors);
            Assert.Equal(2, (await _client.GetMapDescriptions("en")).Maps.Count);
            // Passing a map id narrows the document to one entry, and Single checks that only map
            // 15 came back.
            var queensdale = (await _client.GetMapDescriptions("en", "15")).Maps.Single();
            Assert.Equal(15, queensdale.Key);
            Assert.Equal(17, queensdale.Value.MaxLevel);
            Assert.Equal("Kryta", queensdale.Value.RegionName);
            // The data file must hold this request under the map_floor query with continent_id=1
            // before floor=2, the order that Gw2ApiWebMethods lists.
            var floor = await _client.GetMapFloor("en", 1, 2);
            Assert.Equal(new[] { 9344, 19584 }, floor.Regions[4].LabelCoord);
        }

        [Fact]
        public async Task GetsItems()
        {
            Assert.Equal(new[] { 12452, 38875 }, (await _client.GetDiscoveredGameItems()).Items);
            var item = await _client.GetItemDetails("en", 12452);
            Assert.Equal(12452, item.ItemId);
            Assert.Equal("Omnomberry Bar", item.Name);
            Assert.Equal(80, item.Level);
        }

        [Fact]
        public async Task GetsRecipes()
        {
            Assert.Equal(new[] { 1275, 3000 }, (await _client.GetDiscoveredRecipes()).Recipes);
            var recipe = await _client.GetRecipeDetails("en", 1275);
            Assert.Equal(11541, recipe.OutputItemId);
            Assert.Equal(new[] { 19797, 13094 }, recipe.Ingredients.Select(ingredient => ingredient.ItemId));
        }

        [Fact]
        public async Task GetsWorldVsWorldMatches()
        {
            var match = (await _client.GetWorldVsWorldMatches()).WvwMatches.First();
            Assert.Equal(1002, match.GreenWorldId);
            // The details request uses the match id from the first call, so both documents in the
            // data file must agree on it.
            var details = await _client.GetWorldVsWorldMatchDetails(match.WvwMatchId);
            Assert.Equal(new[] { 96325, 151262, 129133 }, details.Scores);
            Assert.Equal("Center", details.Maps.Last().Type);
        }

        [Fact]
        public async Task GetsEvents()
        {
            // The data file answers this exact filtered query, and Assert.All then checks that
            // every returned event belongs to world 1001.
            var events = (await _client.GetEvents("en", worldId: 1001)).Events;
            Assert.Equal(new[] { "Active", "Fail" }, events.Select(dynamicEvent => dynamicEvent.State));
            Assert.All(events, dynamicEvent => Assert.Equal(1001, dynamicEvent.WorldId));
            Assert.Equal(40, (await _client.GetEventDescriptions("en")).Events["B2"].Level);
        }

        [Fact]
        public async Task GetGuildNeedsAnIdOrAName()
        {
            // Neither guildId nor guildName is given, which must throw ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => _client.GetGuild());
        }

        [Fact]
        public async Task AMissingDocumentThrowsGuildWars2ApiException()
        {
            // Item 1 has no document, so the server replies 404. The client is expected to wrap
            // the resulting WebException in a GuildWars2ApiException whose message holds the URL
            // built by RouteManager, with the named parameter lang=en before the positional
            // item_id=1.
            var exception = await Assert.ThrowsAsync<GuildWars2ApiException>(() => _client.GetItemDetails("en", 1));
            Assert.Contains(ApiUrl + "v1/item_details.json?lang=en&item_id=1", exception.Message);
            Assert.IsType<WebException>(exception.InnerException);
        }
    }
}
