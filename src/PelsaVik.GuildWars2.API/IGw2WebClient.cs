/*
 * Declares the asynchronous calls a client offers. Each returns model interfaces from
 * PelsaVik.GuildWars2.Models, and language parameters take a code such as "en", as the tests pass.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PelsaVik.GuildWars2.Models;

namespace PelsaVik.GuildWars2
{
    public interface IGw2WebClient
    {
        Task<IColorDescriptions> GetColorDescriptions(string language);
        Task<IBuild> GetBuild();
        /// <summary>
        /// Both names are optional in the signature, but the tests expect ArgumentException when
        /// neither is given. Either one alone finds the guild.
        /// </summary>
        Task<IGuild> GetGuild(string guildId = null, string guildName = null);
        Task<IContinentDescriptions> GetContinentDescriptions(string language);
        Task<IMapDescriptions> GetMapDescriptions(string language, string mapId = null);
        Task<IMapFloor> GetMapFloor(string language, int continentId, int floor);
        Task<IDiscoveredItems> GetDiscoveredGameItems();
        Task<IItemDetails> GetItemDetails(string language, int itemId);
        Task<IDiscoveredRecipes> GetDiscoveredRecipes();
        Task<IRecipeDetails> GetRecipeDetails(string language, int recipeId);
        Task<IWorldVsWorldMatches> GetWorldVsWorldMatches();
        Task<IWorldVsWorldMatchDetails> GetWorldVsWorldMatchDetails(string matchId);
        Task<IEnumerable<IObjectiveName>> GetObjectiveNames(string language);
        /// <summary>
        /// The filters are optional. The tests pass only worldId and expect every returned event to
        /// be on world 1001.
        /// </summary>
        Task<IDynamicEvents> GetEvents(string language, int? worldId = null, int? mapId = null, int? eventId = null);
        Task<IEnumerable<IWorld>> GetWorlds(string language);
        Task<IEnumerable<IMap>> GetMapNames(string language);
        Task<IEnumerable<IEventName>> GetEventNames(string language);
        Task<IEventDescriptions> GetEventDescriptions(string language, string eventId = null);
    }
}
