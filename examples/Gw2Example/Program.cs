/*
 * Shows the client in use: it builds a Gw2WebClient from the shared HTTP client and the snake-case
 * JSON deserializer, then prints the game build, every world returned for English, and one item's
 * name, rarity, type and level.
 */
using System;
using System.Threading.Tasks;
using PelsaVik.GuildWars2;
using PelsaVik.GuildWars2.Infrastructure;

namespace Gw2Example
{
    public static class Program
    {
        public static async Task Main()
        {
            var client = new Gw2WebClient(Gw2HttpClient.Instance, new Gw2JsonDeserializer());

            Console.WriteLine("Build: " + (await client.GetBuild()).BuildId);
            foreach (var world in await client.GetWorlds("en"))
            {
                Console.WriteLine("World " + world.Id + ": " + world.Name);
            }

            var item = await client.GetItemDetails("en", 12452);
            Console.WriteLine("Item " + item.ItemId + ": " + item.Name + " (" + item.Rarity + " " + item.Type + ", level " + item.Level + ")");
        }
    }
}
