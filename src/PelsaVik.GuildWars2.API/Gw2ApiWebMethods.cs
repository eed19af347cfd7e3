/*
 * Names the positional query arguments of the routes that take them. RouteManager pairs the i-th
 * Resolve argument with the i-th name here, so the order must match the call, such as continent
 * before floor for the map floor.
 */
using System.Collections.Generic;
using PelsaVik.GuildWars2.Infrastructure;

namespace PelsaVik.GuildWars2
{
    public static class Gw2ApiWebMethods
    {
        public static readonly IRouteManager RouteManager = new RouteManager(new Dictionary<string, string[]>
        {
            { "https://api.guildwars2.com/v1/map_floor.json", new[] { "continent_id", "floor" } },
            { "https://api.guildwars2.com/v1/item_details.json", new[] { "item_id" } },
            { "https://api.guildwars2.com/v1/recipe_details.json", new[] { "recipe_id" } },
            { "https://api.guildwars2.com/v1/match_details.json", new[] { "match_id" } }
        });
    }
}
