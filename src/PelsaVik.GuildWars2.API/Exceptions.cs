/*
 * Holds the message templates for failed API calls, one per IGw2WebClient method, each with a
 * single {0} slot. The item-details test expects the exception message to contain the full request
 * URL, so {0} takes the resolved URI. That test also expects the web failure as the inner
 * exception of GuildWars2ApiException.
 */
namespace PelsaVik.GuildWars2
{
    /// <summary>
    /// Being const, these strings are copied into any calling assembly at compile time, so editing
    /// one needs those callers rebuilt too.
    /// </summary>
    public static class Exceptions
    {
        public const string GetColorDescriptionsError = "Could not get the color descriptions from {0}.";
        public const string GetBuildError = "Could not get the build from {0}.";
        public const string GetGuildError = "Could not get the guild from {0}.";
        public const string GetContinentDescriptionsError = "Could not get the continent descriptions from {0}.";
        public const string GetMapDescriptionsError = "Could not get the map descriptions from {0}.";
        public const string GetMapFloorError = "Could not get the map floor from {0}.";
        public const string GetDiscoveredGameItemsError = "Could not get the discovered game items from {0}.";
        public const string GetItemDetailsError = "Could not get the item details from {0}.";
        public const string GetDiscoveredRecipesError = "Could not get the discovered recipes from {0}.";
        public const string GetRecipeDetailsError = "Could not get the recipe details from {0}.";
        public const string GetWorldVsWorldMatchesError = "Could not get the World vs. World matches from {0}.";
        public const string GetWorldVsWorldMatchDetailsError = "Could not get the World vs. World match details from {0}.";
        public const string GetObjectiveNamesError = "Could not get the objective names from {0}.";
        public const string GetEventsError = "Could not get the events from {0}.";
        public const string GetWorldsError = "Could not get the worlds from {0}.";
        public const string GetMapNamesError = "Could not get the map names from {0}.";
        public const string GetEventNamesError = "Could not get the event names from {0}.";
        public const string GetEventDescriptionsError = "Could not get the event descriptions from {0}.";
    }
}
