/*
 * Wraps endpoints of the Guild Wars 2 v1 web API as async methods that each return a deserialized
 * model interface. Every public method follows the same path: collect query parameters as
 * name/value pairs, have the route manager turn the endpoint address and parameters into a Uri,
 * read the response stream through the injected HTTP client, and hand it to the injected JSON
 * deserializer. A WebException raised while fetching is rethrown as GuildWars2ApiException, with a
 * message that includes the resolved Uri and the original exception as the inner one. Endpoints
 * that return JSON arrays are deserialized as List of the element interface and then exposed
 * through GetEnumerable. The fields are read-only after construction, and each call builds its own
 * parameter list, so calls do not depend on one another or on call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using PelsaVik.GuildWars2.Models;
using PelsaVik.GuildWars2.Infrastructure;

namespace PelsaVik.GuildWars2
{
    /// <summary>
    /// Implements IGw2WebClient on top of an injected HTTP transport and deserializer, so the
    /// network and parsing layers can be swapped without touching the endpoint methods.
    /// </summary>
    public class Gw2WebClient : IGw2WebClient
    {
        /// <summary>
        /// Not injected: the constructor always takes it from the static
        /// Gw2ApiWebMethods.RouteManager, so every instance shares that route configuration.
        /// </summary>
        private readonly IRouteManager _routeManager;
        private readonly IGw2HttpClient _httpClient;
        private readonly IGw2JsonDeserializer _jsonDeserializer;
        /// <summary>
        /// Shared empty parameter sequence passed to Resolve by the endpoints that take no query
        /// parameters, such as items, recipes and matches. It is never mutated, so one instance can
        /// serve all calls.
        /// </summary>
        private readonly IEnumerable<KeyValuePair<string, object>> EmptyUriParameters = Enumerable.Empty<KeyValuePair<string, object>>();

        /// <summary>
        /// Neither argument is checked for null here; a null one would only fail later, when a
        /// request method uses it.
        /// </summary>
        public Gw2WebClient(IGw2HttpClient httpClient, IGw2JsonDeserializer jsonDeserializer)
        {
            _routeManager = Gw2ApiWebMethods.RouteManager;
            _httpClient = httpClient;
            _jsonDeserializer = jsonDeserializer;
        }

        /// <summary>
        /// Get a JSON response from an absolute Uri and deserialize it to the specified type.
        /// </summary>
        /// <typeparam name="T">The type that the JSON should be deserialized to.</typeparam>
        /// <param name="uri">The Uri of the webservice.</param>
        /// <returns>Objects of type T resulting from the JSON deserialization.</returns>
        protected virtual async Task<T> GetJsonFromUri<T>(Uri uri)
        {
            // The using block disposes the response stream once Deserialize returns, so the
            // deserializer must read everything it needs synchronously before returning. The cast
            // to T throws InvalidCastException if the deserializer produces an incompatible type,
            // and that exception is not a WebException, so callers do not wrap it.
            using (var responseStream = await _httpClient.GetStreamAsync(uri))
                return (T)_jsonDeserializer.Deserialize(responseStream, typeof(T));
        }

        /// <summary>
        /// Get a JSON response from an absolute Uri and deserialize it to the specified type.
        /// </summary>
        /// <param name="uri">The Uri of the webservice.</param>
        /// <param name="targetType">The type that the JSON should be deserialized to.</param>
        /// <returns>The object resulting from the JSON deserialization.</returns>
        protected virtual async Task<object> GetJsonFromUri(Uri uri, Type targetType)
        {
            // Same fetch-and-deserialize steps as the generic overload, but the target type is
            // chosen at runtime and the result is left as object. The list endpoints use it with a
            // concrete List type and then pass the result to GetEnumerable.
            using (var responseStream = await _httpClient.GetStreamAsync(uri))
                return _jsonDeserializer.Deserialize(responseStream, targetType);
        }

        /// <summary>
        /// Converts a deserialized object to a typed sequence. It returns null when the instance is
        /// null or is not enumerable at all, so callers receive null rather than an empty sequence
        /// in that case.
        /// </summary>
        protected IEnumerable<T> GetEnumerable<T>(object instance)
        {
            // A List<IWorld> already implements IEnumerable<IWorld>, so for the list endpoints
            // this cast succeeds and the list is returned as is, without copying.
            IEnumerable<T> enumerable = instance as IEnumerable<T>;

            // Fallback for collections that are only non-generically enumerable. OfType<T> is lazy
            // and silently skips null elements and elements that are not T. For example, a list
            // holding two IWorld objects and one string yields just the two worlds when
            // enumerated.
            if (enumerable == null && instance is System.Collections.IEnumerable)
            {
                enumerable = (instance as System.Collections.IEnumerable).OfType<T>();
            }

            return enumerable;
        }

        public async Task<IColorDescriptions> GetColorDescriptions(string language)
        {
            // The language value is added as given, even when it is null or empty; how that is
            // rendered in the Uri depends on the route manager.
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/colors.json", uriParameters);

            // Only the awaited fetch and deserialization sit inside the try block. An exception
            // thrown by Resolve above, or any non-WebException such as a deserialization failure,
            // reaches the caller unwrapped.
            try
            {
                return await GetJsonFromUri<IColorDescriptions>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetColorDescriptionsError, uri), ex);
            }
        }

        public async Task<IBuild> GetBuild()
        {
            // Called with the address alone, unlike the parameterless endpoints further down,
            // which pass EmptyUriParameters.
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/build.json");

            try
            {
                return await GetJsonFromUri<IBuild>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetBuildError, uri), ex);
            }
        }

        public async Task<IGuild> GetGuild(string guildId = null, string guildName = null)
        {
            // An empty string counts as missing, just like null, so GetGuild("", "") throws
            // ArgumentException as well, even though the message only mentions null.
            if (string.IsNullOrEmpty(guildId) && string.IsNullOrEmpty(guildName))
            {
                throw new ArgumentException("guildId and guildName cannot be null");
            }

            var uriParameters = new List<KeyValuePair<string, object>>();

            // When both values are supplied, the id wins and the name is not sent. For example,
            // GetGuild("abc", "Foo") produces only guild_id=abc.
            if (!string.IsNullOrEmpty(guildId))
            {
                uriParameters.Add(new KeyValuePair<string, object>("guild_id", guildId));
            }
            else if (!string.IsNullOrEmpty(guildName))
            {
                uriParameters.Add(new KeyValuePair<string, object>("guild_name", guildName));
            }

            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/guild_details.json", uriParameters);

            try
            {
                return await GetJsonFromUri<IGuild>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetGuildError, uri), ex);
            }
        }

        public async Task<IContinentDescriptions> GetContinentDescriptions(string language)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/continents.json", uriParameters);

            try
            {
                return await GetJsonFromUri<IContinentDescriptions>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetContinentDescriptionsError, uri), ex);
            }
        }

        public async Task<IMapDescriptions> GetMapDescriptions(string language, string mapId = null)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };

            // With no map id (null or empty), only lang is sent, and the request is for all maps
            // rather than a single one.
            if (!string.IsNullOrEmpty(mapId))
            {
                uriParameters.Add(new KeyValuePair<string, object>("map_id", mapId));
            }          

            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/maps.json", uriParameters);

            try
            {
                return await GetJsonFromUri<IMapDescriptions>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetMapDescriptionsError, uri), ex);
            }
        }

        public async Task<IMapFloor> GetMapFloor(string language, int continentId, int floor)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };

            // The continent id and floor are not added as named query parameters. They are passed
            // to Resolve as extra arguments after the parameter list, and Resolve decides how they
            // appear in the Uri.
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/map_floor.json", uriParameters, continentId, floor);
            
            try
            {
                return await GetJsonFromUri<IMapFloor>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetMapFloorError, uri), ex);
            }
        }

        public async Task<IDiscoveredItems> GetDiscoveredGameItems()
        {
            // There is no language parameter for this endpoint; the shared empty sequence means
            // the resolved Uri carries no query values.
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/items.json", EmptyUriParameters);

            try
            {
                return await GetJsonFromUri<IDiscoveredItems>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetDiscoveredGameItemsError, uri), ex);
            }
        }

        public async Task<IItemDetails> GetItemDetails(string language, int itemId)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            // The item id goes to Resolve as an extra argument in the same way as continentId and
            // floor in GetMapFloor, while the language travels in the parameter list.
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/item_details.json", uriParameters, itemId);

            try
            {
                return await GetJsonFromUri<IItemDetails>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetItemDetailsError, uri), ex);
            }
        }

        public async Task<IDiscoveredRecipes> GetDiscoveredRecipes()
        {
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/recipes.json", EmptyUriParameters);

            try
            {
                return await GetJsonFromUri<IDiscoveredRecipes>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetDiscoveredRecipesError, uri), ex);
            }
        }

        public async Task<IRecipeDetails> GetRecipeDetails(string language, int recipeId)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/recipe_details.json", uriParameters, recipeId);

            try
            {
                return await GetJsonFromUri<IRecipeDetails>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetRecipeDetailsError, uri), ex);
            }
        }

        public async Task<IWorldVsWorldMatches> GetWorldVsWorldMatches()
        {
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/matches.json", EmptyUriParameters);

            try
            {
                return await GetJsonFromUri<IWorldVsWorldMatches>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetWorldVsWorldMatchesError, uri), ex);
            }
        }

        public async Task<IWorldVsWorldMatchDetails> GetWorldVsWorldMatchDetails(string matchId)
        {
            // The match id is passed to Resolve directly, without any parameter list, so any name
            // it is given in the Uri comes from the route manager.
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/match_details.json", matchId);

            try
            {
                return await GetJsonFromUri<IWorldVsWorldMatchDetails>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetWorldVsWorldMatchDetailsError, uri), ex);
            }
        }

        public async Task<IEnumerable<IObjectiveName>> GetObjectiveNames(string language)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/objective_names.json", uriParameters);

            try
            {
                // GetEnumerable runs inside the try block, but it throws nothing of its own. If
                // the response is not an array, the deserializer's exception escapes without being
                // wrapped.
                return GetEnumerable<IObjectiveName>(await GetJsonFromUri(uri, typeof(List<IObjectiveName>)));
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetObjectiveNamesError, uri), ex);
            }
        }

        /// <summary>
        /// Each optional filter is added only when it has a value, in the order world_id, map_id,
        /// event_id after lang. For example, GetEvents("en", mapId: 15) sends lang=en and
        /// map_id=15. The int values are boxed into object for the parameter list.
        /// </summary>
        public async Task<IDynamicEvents> GetEvents(string language, int? worldId = null, int? mapId = null, int? eventId = null)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };

            if (worldId.HasValue)
            {
                uriParameters.Add(new KeyValuePair<string, object>("world_id", worldId.Value));
            }

            if (mapId.HasValue)
            {
                uriParameters.Add(new KeyValuePair<string, object>("map_id", mapId.Value));
            }

            if (eventId.HasValue)
            {
                uriParameters.Add(new KeyValuePair<string, object>("event_id", eventId.Value));
            }

            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/events.json", uriParameters);

            try
            {
                return await GetJsonFromUri<IDynamicEvents>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetEventsError, uri), ex);
            }
        }

        public async Task<IEnumerable<IWorld>> GetWorlds(string language)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/world_names.json", uriParameters);

            try
            {
                // Same pattern as GetObjectiveNames: deserialize as List<IWorld>, then return it
                // typed as IEnumerable<IWorld> through GetEnumerable's first branch.
                return GetEnumerable<IWorld>(await GetJsonFromUri(uri, typeof(List<IWorld>)));
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetWorldsError, uri), ex);
            }
        }

        public async Task<IEnumerable<IMap>> GetMapNames(string language)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/map_names.json", uriParameters);

            try
            {
                // A response that deserializes to a non-enumerable object would make GetEnumerable
                // return null here rather than throw.
                return GetEnumerable<IMap>(await GetJsonFromUri(uri, typeof(List<IMap>)));
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetMapNamesError, uri), ex);
            }
        }

        public async Task<IEnumerable<IEventName>> GetEventNames(string language)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };
            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/event_names.json", uriParameters);
                
            try
            {
                return GetEnumerable<IEventName>(await GetJsonFromUri(uri, typeof(List<IEventName>)));
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetEventNamesError, uri), ex);
            }
        }

        public async Task<IEventDescriptions> GetEventDescriptions(string language, string eventId = null)
        {
            var uriParameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("lang", language)
            };

            // Unlike GetEvents, the event id here is a string, and an empty one is treated like
            // null, so only lang is sent and no single event is selected.
            if (!string.IsNullOrEmpty(eventId))
            {
                uriParameters.Add(new KeyValuePair<string, object>("event_id", eventId));
            }

            var uri = _routeManager.Resolve("https://api.guildwars2.com/v1/event_details.json", uriParameters);

            try
            {
                return await GetJsonFromUri<IEventDescriptions>(uri);
            }
            catch (WebException ex)
            {
                throw new GuildWars2ApiException(
                    string.Format(Exceptions.GetEventDescriptionsError, uri), ex);
            }
        }
    }
}
